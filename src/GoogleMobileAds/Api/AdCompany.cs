namespace GoogleMobileAds.Api {
  // Specifies a native ad company
  public enum AdCompany {
    // The demand source is Admob.
    Admob = 1,

    // The demand source is Heyzap Interstitial.
    HeyzapInter = 2,

    // The demand source is Chartboost Interstitial.
    Chartboost = 3,

    // The demand source is Heyzap Video.
    HeyzapVid = 4,

    // The demand source is Unity Video.
    UnityVid = 5,

    // The demand source is Chartboost Reward Video.
    ChartboostReward = 6,

    // The demand source is Heyzap Reward Video.
    HeyzapReward = 7,
  }
}
