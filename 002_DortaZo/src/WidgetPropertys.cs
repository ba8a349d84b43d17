/*
 * Fills the widget's format string with named properties. Props fetches the values listed in
 * _propertyNames from the bound data, and Value inserts them in order. For example, format
 * "{0}/{1}" with values 3 and 10 gives "3/10".
 */
using System;
using UnityEngine;

public abstract class WidgetPropertys : WidgetFormat
{
	#region Fields
	
	[SerializeField]
	private string[] _propertyNames;

	#endregion
	
	#region Properties
	
	protected object[] Props
	{ 
		get 
		{
			return _data.GetProps(_propertyNames);
		} 
	}

	protected string Value
	{
		get
		{
			string result = string.Empty;
			
			// A bad format, or fewer values than placeholders, is logged with the property names
			// joined by " | " and yields an empty string.
			try
			{
				result = string.Format(Format, Props);
			}
			catch(Exception exp)
			{
				string propNames = string.Empty;
				for(int i = 0; i < _propertyNames.Length; i++)
				{
					if(!string.IsNullOrEmpty(propNames))
					{
						propNames += " | ";
					}
					
					propNames += _propertyNames[i];
				}
	
				string error = "[Error]{0}::Value.  The format string is error!\nformat = {1}, propNames = {2}\n{3}\n{4}";
				Debug.LogError(string.Format(error, GetType(), _format, propNames, exp.ToString(), exp.StackTrace));
			}
			
			return result;
		}
	}
	#endregion
	
	#region PublicMethods
	#endregion
	
	#region PrivateMethods
	#endregion
}
