// Stand-in for the UI data-binding plug-in (EZData): NguiDataContext, the component giving the bindings below it their context.
using UnityEngine;

public class NguiDataContext : MonoBehaviour
{
    protected EZData.Context _context;

    /// <summary>
    /// Read by the bindings under this object each frame, so a context set later still reaches them.
    /// </summary>
    internal EZData.Context BoundContext
    {
        get { return _context; }
    }
}
