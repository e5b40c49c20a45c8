namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Containg the definition of a value format
    /// </summary>
    public class ValueFormat
    {
        public string Suffix { get; set; }

        public double Scale { get; set; }

        public double Offset { get; set; }

        public int Decimals { get; set; }

        public ValueFormat()
        {
        }
    }
}
