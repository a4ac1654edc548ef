namespace GoogleMobileAds.Api {
  // Represents player's gender.
  public enum Gender {
    // Player's gender is unknown.
    Unknown = 0,

    // Player is male.
    Male = 1,

    // Player is female.
    Female = 2,
  }
}
