/// <summary>
/// A pair of values.
/// </summary>
public class ni<T1, T2>
{
    public T1 a;
    public T2 b;

    public ni(T1 a, T2 b)
    {
        this.a = a;
        this.b = b;
    }
}
