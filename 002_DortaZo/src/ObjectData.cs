/*
 * Keeps a string-keyed bag of property values and reads them back through typed query methods.
 * Init replaces the bag with string values parsed from "key,value;key,value" text, so the int,
 * long and float queries parse strings. The Vector3, bool and list queries expect values stored
 * with exactly that type through ChangeProperty or the indexer. Single writes can notify
 * registered PropertyChange handlers with the new and old value, while copying from another
 * ObjectData never notifies. ToString writes the pairs back out, separating them with ';' plus a
 * newline.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;

public class ObjectData : IWithID
{
    /// <summary>
    /// For a key that did not exist before the change, ChangeProperty passes the new value as
    /// oldData too.
    /// </summary>
    public delegate void PropertyChange(string propName, object newData, object oldData);
    public const char SplitChar1 = ';';
    public const char SplitChar2 = ',';

    #region Variable

    private PropertyChange _propertyChanged;
    /// <summary>
    /// Values are strings after Init but may be any object after ChangeProperty or the indexer, so
    /// typed queries depend on how a key was last written.
    /// </summary>
    private Dictionary<string, object> _propertyList = new Dictionary<string, object> ();

    #endregion

    #region Constructor

    public ObjectData ()
    {

    }

    #endregion

    #region Property

    /// <summary>
    /// This shares the same delegate field as RegisterEvent and UnregisterEvent, so subclasses and
    /// outside callers manage one handler list.
    /// </summary>
    protected event PropertyChange EventHandler {
        add {
            _propertyChanged += value;
        }
        remove {
            _propertyChanged -= value;
        }
    }

    public int ID { get; set; }
    #endregion

    #region Interface

    public void Init (string data)
    {
        // The bag is cleared before the input is checked, so Init with null or "" leaves it empty.
        _propertyList.Clear ();
        if (string.IsNullOrEmpty (data)) {
            return;
        }
        string[] dataArray = data.Split (SplitChar1);
        if (dataArray == null || dataArray.Length <= 0)
            return;
        int allSize = dataArray.Length;
        for (int i = 0; i < allSize; i++) {
            string line = dataArray [i];
            if (string.IsNullOrEmpty (line))
                continue;
            // Only the first two fields are kept, so "hp,10,5" stores "hp" -> "10", and a pair
            // without a comma is skipped.
            string[] item = line.Split (SplitChar2);
            if (item == null || item.Length < 2)
                continue;
            // Add throws ArgumentException on a repeated key such as "a,1;a,2", leaving the pairs
            // parsed before it in place.
            _propertyList.Add (item [0], item [1]);
        }
    }

    public override string ToString ()
    {
        string output = string.Empty;
        foreach (var pair in _propertyList) {
            if (!string.IsNullOrEmpty (output)) {
                output += SplitChar1 + "\n";
            }
            // Convert.ToString turns a null value into an empty string, so the output becomes
            // "key,".
            output += pair.Key + SplitChar2 + Convert.ToString (pair.Value);
        }
        return output;
    }

    public Dictionary<string, object> GetAllProperty ()
    {
        // The live dictionary is returned, so edits made through it skip change notifications.
        return _propertyList;
    }

    public void ChangeProperty (string propName, object newValue, bool sendMsg = true)
    {
        object oldValue = null;
        // When the key is absent, oldValue is set to newValue so handlers receive identical old
        // and new data for a new property.
        if (!_propertyList.TryGetValue (propName, out oldValue)) {
            oldValue = newValue;
        }

        _propertyList [propName] = newValue;
        if (sendMsg) {
            // The value is stored before handlers run, so it stays changed even if a handler
            // throws.
            Notfy (propName, newValue, oldValue);
        }
    }

    public void ChangeProperty (ObjectData objData)
    {
        Dictionary<string, object> objPropList = objData.GetAllProperty ();
        foreach (KeyValuePair<string, object> pair in objPropList) {
            // Notifications are suppressed, so no handler runs for any copied property.
            ChangeProperty (pair.Key, pair.Value, false);
        }
    }

    public object GetProperty (string propName)
    {
        object data = null;
        _propertyList.TryGetValue (propName, out data);
        return data;
    }

    public Vector3 QueryVector3 (string propName)
    {
        object data = GetProperty (propName);
        Vector3 returnValue = Vector3.zero;
        if (null == data) {
            return returnValue;
        }
        try {
            // Unboxing needs a stored Vector3. A string from Init throws InvalidCastException,
            // which is logged, and Vector3.zero is returned.
            returnValue = (Vector3)data;
        } catch (System.Exception ex) {
            Debug.LogError ("[Error]ObjectData::QueryVector3. propName = " + propName + "\n" + ex.StackTrace);
        }
        return returnValue;
    }

    public Vector3[] QueryVector3s (string propName)
    {
        object data = GetProperty (propName);
        Vector3[] returnValue = null;
        if (null == data) {
            return returnValue;
        }
        try {
            returnValue = (Vector3[])data;
        } catch (System.Exception ex) {
            Debug.LogError ("[Error]ObjectData::QueryVector3s. propName = " + propName + "\n" + ex.StackTrace);
        }
        return returnValue;
    }

    public int QueryInt (string propName)
    {
        // Going through QueryString lets both the strings from Init and boxed numbers parse, since
        // boxed numbers are converted by ToString.
        string data = QueryString (propName);
        if (string.IsNullOrEmpty (data))
            return 0;
        int returnValue = 0;
        if (!int.TryParse (data, out returnValue)) {
            Debug.LogError ("[Error]ObjectData::QueryInt. Try parse error! propName = " + propName + "\n value = " + data);
        }
        // A failed TryParse sets returnValue to 0, so bad text yields 0 after the log.
        return returnValue;
    }

    public long QueryLong (string propName)
    {
        string data = QueryString (propName);
        if (string.IsNullOrEmpty (data))
            return 0;
        long returnValue = 0;
        if (!long.TryParse (data, out returnValue)) {
            Debug.LogError ("[Error]ObjectData::QueryLong. Try parse error! propName = " + propName + "\n value = " + data);
        }
        return returnValue;
    }

    public float QueryFloat (string propName)
    {
        string data = QueryString (propName);
        if (string.IsNullOrEmpty (data))
            return 0;
        float returnValue = 0;
        // The invariant culture is tried first, then the current culture's decimal separator.
        if (!float.TryParse (data, NumberStyles.Float, CultureInfo.InvariantCulture, out returnValue) && !float.TryParse (data, out returnValue)) {
            Debug.LogError ("[Error]ObjectData::QueryFloat. Try parse error! propName = " + propName + "\n value = " + data);
        }
        // When both parses fail, returnValue is 0.
        return returnValue;
    }

    public string QueryString (string propName)
    {
        object data = GetProperty (propName);
        if (null == data)
            return string.Empty;

        return data.ToString ();
    }

    public bool QueryBool (string propName)
    {
        object data = GetProperty (propName);
        bool returnValue = false;
        if (null == data) {
            return returnValue;
        }
        try {
            returnValue = (bool)data;
        } catch (System.Exception ex) {
            Debug.LogError ("[Error]ObjectData::QueryBool. propName = " + propName + "\n" + ex.StackTrace);
        }
        return returnValue;
    }

    public List<T> QueryList<T> (string propName) 
    {
        object objData = GetProperty (propName);
        if (null == objData) {
            return null;
        }
        List<T> returnValue = null;
        try {
            // The as operator does not throw, so a value of another type returns null without any
            // log.
            returnValue = objData as List<T>;
        } catch (System.Exception ex) {
            Debug.LogError ("[Error]ObjectData::QueryList. propName = " + propName + "\n" + ex.StackTrace);
        }
        return returnValue;
    }

    #endregion

    #region Subscript

    /// <summary>
    /// Assigning through the indexer always notifies handlers, unlike ChangeProperty with sendMsg
    /// false.
    /// </summary>
    public object this [ string propName ] {
        get { return GetProperty (propName); }
        set { ChangeProperty (propName, value); }
    }

    #endregion

    #region Public Function

    public bool ContainsKey (string propName)
    {
        bool returnValue = _propertyList.ContainsKey (propName);
        return returnValue;
    }

    public bool TryGetValue (string propName, out object prop)
    {
        bool returnValue = _propertyList.TryGetValue (propName, out prop);
        return returnValue;
    }

    public int Count {
        get {
            return _propertyList.Count;
        }
    }

    public void UpdatePropChangeEvent (bool isRegister, PropertyChange eventHandler)
    {
        if (isRegister) {
            RegisterEvent (eventHandler);
        } else {
            UnregisterEvent (eventHandler);
        }
    }

    public void RegisterEvent (PropertyChange eventHandler)
    {
        // Adding the same handler twice makes it run twice per change, and each unregister removes
        // one copy.
        _propertyChanged += eventHandler;
    }

    public void UnregisterEvent (PropertyChange eventHandler)
    {
        _propertyChanged -= eventHandler;
    }

    #endregion

    #region Private Function

    protected void Notfy (string propName, object newData, object oldData)
    {
        try {
            if (null != _propertyChanged) {
                _propertyChanged (propName, newData, oldData);
            }
        } catch (System.Exception ex) {
            string str = string.Format ("[Error]ObjectData::Notfy. {0}\n{1}", ex, ex.StackTrace);
            // A throwing handler stops the remaining handlers in the list, and the caller receives
            // a plain Exception whose message holds the original exception text.
            throw new System.Exception (str);
        }
    }

    #endregion
}
