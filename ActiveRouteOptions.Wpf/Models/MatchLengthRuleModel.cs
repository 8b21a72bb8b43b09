namespace ActiveRouteOptions
{
    /// <summary>
    /// A row of the matched-length rules grid.
    /// </summary>
    public class MatchLengthRuleModel
    {
        public MatchLengthRuleModel(string name)
        {
            Name = name;
        }

        /// <summary>The rule's name.</summary>
        public string Name { get; }
    }
}
