namespace Galsaro
{
    /// <summary>
    /// Console logger: hands each line to the sink it is given (Debug.Log in the app).
    /// </summary>
    public class Logger
    {
        private Callback<string> mSink;

        public Logger(Callback<string> sink)
        {
            mSink = sink;
        }

        public void Log(string line)
        {
            mSink(line);
        }
    }
}
