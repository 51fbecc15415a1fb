// Stand-in for the TouchControlsKit asset's namespace: the scripts write `using TouchControlsKit;`
// but use nothing from it, so this placeholder type only makes the namespace exist.
namespace TouchControlsKit
{
    public static class Placeholder { }
}
