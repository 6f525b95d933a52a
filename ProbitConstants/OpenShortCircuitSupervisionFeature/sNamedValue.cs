namespace ProbitConstants.OpenShortCircuitSupervisionFeature
{
    /// <summary>
    /// A test parameter value with its name.
    /// </summary>
    public struct sNamedValue
    {
        public string m_name;
        public object m_value;
    }
}
