    /// <summary>
    /// Enumerations of particle group and motion kinds; each trailing COUNT equals the number of
    /// values before it.
    /// </summary>
    public enum ParticleGroupEasyType
    {
        GroupEasy1,
        GroupEasy2,
        GroupEasy3,
        GroupEasy4,
        COUNT
    }

    public enum ParticleGroupMediumType
    {
        GroupMedium1,
        GroupMedium2,
        GroupMedium3,
        GroupMedium4,
        COUNT
    }
    public enum ParticleGroupType
    {
        GROUP1,
        GROUP2,
        GROUP3,
        GROUP4,
        /// <summary>
        /// HardBalancer draws its random group below this bound.
        /// </summary>
        COUNT
    }

    public enum ParticleType
    {
        Start,
        Straight,
        Fixed,
        COUNT
    }
