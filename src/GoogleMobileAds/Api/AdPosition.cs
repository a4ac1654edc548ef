namespace GoogleMobileAds.Api {
  // Allows you to position an ad on the screen.
  public enum AdPosition {
    //Positioned at the top of the screen.
    Top = 0,

    //Positioned at the bottom of the screen.
    Bottom = 1,

    //Positioned at the top, left of the screen.
    TopLeft = 2,

    //Positioned at the top, right of the screen.
    TopRight = 3,

    //Positioned at the bottom left of the screen.
    BottomLeft = 4,

    //Positioned at the bottom, right of the screen.
    BottomRight = 5,
  }
}
