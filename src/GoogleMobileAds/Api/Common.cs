namespace GoogleMobileAds.Api
{
    using GoogleMobileAds.Common;

    /// <summary>
    /// Specifies the constants for on-screen positions.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Indicating top position on the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Indicating bottom position on the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Indicating top left position on the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Indicating top right on the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Indicating bottom left position on the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Indicating bottom right position on the screen.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Indicating center position on the screen.
        /// </summary>
        Center
    }

    /// <summary>
    /// Specifies the constants for gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Indicating unknown gender.
        /// </summary>
        Unknown = 0,
    
        /// <summary>
        /// Indicating male gender.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Indicating female gender.
        /// </summary>
        Female = 2
    }

    /// <summary>
    /// Contains values used for resolutions of custom in-app purchases.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The purchase failed to be completed due to an unspecified error.
        /// </summary>
        Failure = 0,

        /// <summary>
        /// The purchase was successful and has been granted.
        /// </summary>
        Success = 1,

        /// <summary>
        /// The purchase was canceled by the user.
        /// </summary>
        Cancelled = 2,

        /// <summary>
        /// The purchase was not completed as the product was invalid.
        /// </summary>
        InvalidProduct = 3
    }
}
