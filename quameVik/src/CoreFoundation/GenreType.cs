namespace quameVik.CoreFoundation
{
    /// <summary>
    /// All and Unknow (10 and 20) sit outside the 6000 to 6020 range of the category codes, which
    /// are not in name order.
    /// </summary>
    public enum GenreType : int
    {
        All = 10,
        Unknow = 20,
        Books = 6018,
        Business = 6000,
        Education = 6017,
        Entertainment = 6016,
        Finance = 6015,
        Games = 6014,
        HealthFitness = 6013,
        Lifestyle = 6012,
        Medical = 6020,
        Music = 6011,
        Navigation = 6010,
        News = 6009,
        Photography = 6008,
        Productivity = 6007,
        Reference = 6006,
        SocialNetworking = 6005,
        Sports = 6004,
        Travel = 6003,
        Utilities = 6002,
        Weather = 6001,
    }
}
