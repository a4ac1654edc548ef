/*
 * Nine named screen regions, numbered from zero in declaration order.
 */
using UnityEngine;

public enum TouchPosition
    {
     Top,
     Middle,
     Bottom,
     TopLeft,
     TopRight,
     MiddleRight2,
     MiddleRight,
     BottomLeft,
     BottomRight
    }
