namespace ObviNix.Common.Resources
{
    /// <summary>
    /// Resource Manager.
    /// </summary>
    public static class Resources
    {
        /// <summary>
        /// Get message from resource.
        /// </summary>
        /// <param name="messageName"></param>
        /// <returns></returns>
        private static string GetMessageFromResource(string messageName)
        {
            // Only BusinessValidationMessages is searched, using the current UI culture. A key it
            // does not contain returns null.
            return BusinessValidationMessages.ResourceManager.GetString(messageName);
        }

        /// <summary>
        /// Get formatted message from resource.
        /// </summary>
        /// <param name="messageName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static string GetFormattedMessage(string messageName, string[] parameters)
        {
            string resourceMessageTemplate = GetMessageFromResource(messageName);
            // Each string becomes its own format argument, so {0} takes parameters[0], {1} takes
            // parameters[1], and so on.
            object[] resourceMessageParameters = parameters;
            
            // A null template, from an unknown key, makes string.Format throw
            // ArgumentNullException. Fewer parameters than placeholders throws FormatException.
            return string.Format(resourceMessageTemplate, resourceMessageParameters);
        }
    }
}
