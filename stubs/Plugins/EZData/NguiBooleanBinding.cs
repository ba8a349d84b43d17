// Stand-in for the UI data-binding plug-in (EZData): NguiBooleanBinding, which hands a bool property's value to its subclass.
using System.Collections.Generic;
using EZData;
using UnityEngine;

/// <summary>
/// Binds Path (a dot path into the context of the nearest NguiDataContext up the hierarchy) and
/// calls ApplyNewValue with the value when bound and on every change.
/// </summary>
public abstract class NguiBooleanBinding : MonoBehaviour, IBinding
{
    public string Path;

    private NguiDataContext _dataContext;
    private Context _context;
    private Property<bool> _property;

    public IList<string> ReferencedPaths
    {
        get { return new string[] { Path }; }
    }

    protected abstract void ApplyNewValue(bool newValue);

    protected virtual void Update()
    {
        if (_dataContext == null)
        {
            for (Transform t = transform; t != null && _dataContext == null; t = t.parent)
            {
                _dataContext = t.GetComponent<NguiDataContext>();
            }
        }
        Context context = _dataContext == null ? null : _dataContext.BoundContext;
        if (context != _context)
        {
            _context = context;
            OnContextChange();
        }
    }

    public void OnContextChange()
    {
        Unbind();
        _property = _context == null ? null : _context.FindProperty<bool>(Path, this);
        if (_property != null)
        {
            _property.OnChange += OnPropertyChange;
            OnPropertyChange();
        }
    }

    protected virtual void OnDestroy()
    {
        Unbind();
    }

    private void Unbind()
    {
        if (_property != null)
        {
            _property.OnChange -= OnPropertyChange;
            _property = null;
        }
    }

    private void OnPropertyChange()
    {
        ApplyNewValue(_property.GetValue());
    }
}
