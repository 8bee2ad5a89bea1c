/// <summary>
/// Holds one static T for each closed generic type, built in the static initializer and returned
/// unchanged by Instance.
/// </summary>
public class MySington<T> where T:new() {
    protected MySington()
    { 
    
    }
    private static T _instance = default(T) == null ? new T() : default(T);
    public static T Instance
    {
        get
        {
            return _instance;
        }
    }
}
