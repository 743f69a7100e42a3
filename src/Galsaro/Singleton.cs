/*
 * Lazily creates one shared instance of T with new T() on the first Instance read, and returns
 * that same object on every later read.
 */
namespace Galsaro
{
    /// <summary>
    /// singleton
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Singleton<T> where T : new()
    {
        private static T _instance;

        public static T Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new T();
                }

                return _instance;
            }
        }

    }
}
