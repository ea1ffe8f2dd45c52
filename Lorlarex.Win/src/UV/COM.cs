namespace UV
{
    /// <summary>
    /// The host's COM bridge that the Firmas monitoring check creates; it calls nothing on it.
    /// </summary>
    public class COM
    {
    }
}
