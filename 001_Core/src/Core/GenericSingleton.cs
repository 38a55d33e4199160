/*
 * Creates one shared T on the first GetInstance call, under a lock so that concurrent first calls
 * get the same object.
 */
namespace Core
{
    class GenericSingleton<T> where T : class, new()
    {
        private static T instance;

        public static T GetInstance()
        {
            lock (typeof(T))
            {
                if (instance == null)
                {
                    instance = new T();
                }
                return instance;
            }
        }
    }
}
