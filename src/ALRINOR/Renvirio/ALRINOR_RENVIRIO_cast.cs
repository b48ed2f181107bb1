namespace ALRINOR.Renvirio
{
    /// <summary>
    /// a place holder class to cast an object to a particular type
    /// </summary>
    public class cast<T> where T :
        class
    {
        public static T obj(object obj)
        {
            var component = default(T);

            if (obj is ComObjectRoot)
            {
                try
                {
                    component = ((ComObjectRoot)obj).QueryInterface<T>();
                }
                catch
                {
                }
            }
            else
            {
                component = obj as T;
            }

            return component;
        }
    }

    /// <summary>
    /// a place holder class to test an object to a particular type
    /// </summary>
    public class trycast<T> where T :
        class
    {
        public static bool obj(object obj)
        {
            if (obj is ComObjectRoot)
            {
                return ((ComObjectRoot)obj).TryCast<T>();
            }
            else
            {
                return obj is T;
            }
        }
    }
}
