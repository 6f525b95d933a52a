namespace InterfacesEd2
{
    /// <summary>
    /// Number of the step under test with the extensions added to it, e.g. 1 and "a.1" give
    /// "1a.1".
    /// </summary>
    public class cTestNumber
    {
        private string m_number;

        public static implicit operator cTestNumber(int number)
        {
            return new cTestNumber { m_number = number.ToString() };
        }

        public void AddExtension(string extension)
        {
            m_number += extension;
        }

        public override string ToString()
        {
            return m_number;
        }
    }
}
