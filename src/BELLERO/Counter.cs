/*
 * Tracks a signed count; IsCount is true only while the count is above zero.
 */
namespace BELLERO {
public class Counter : ICounter {
    protected int count = 0;
    public int Count {
        get { return count; }
    }
    public bool IsCount {
        get { return count > 0; }
    }
    public void Increment() { count++; }
    public void Decrement() { count--; }
}
}
