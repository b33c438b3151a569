/*
 * A mutable boolean holder that Set and Reset change in place and that converts implicitly to
 * bool.
 */
namespace BELLERO {
public class Flag {
    protected bool value;
    public Flag(bool value) {
        this.value = value;
    }
    public void Set() {
        this.value = true;
    }
    public void Reset() {
        this.value = false;
    }
    public static implicit operator bool(Flag x) {
        return x.value;
    }
}
}
