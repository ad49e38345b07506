namespace Telvibex.ProducerProducts.Wpf.Provider
{
    /// <summary>
    /// Demo-version provider of the producer products part; the program only registers it.
    /// </summary>
    public class ProducerProductsDemoVersionProvider
    {
    }
}
