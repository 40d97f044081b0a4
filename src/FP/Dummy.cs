namespace FP
{
    /// <summary>
    /// The result of a function that has none to give (always null).
    /// </summary>
    public sealed class Dummy
    {
        private Dummy()
        {
        }
    }
}
