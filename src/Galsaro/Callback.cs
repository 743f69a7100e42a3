namespace Galsaro
{
    /// <summary>
    /// A callback with one argument: log lines, packet results.
    /// </summary>
    public delegate void Callback<T>(T arg);
}
