/*
 * Supplies the format string for derived widgets.
 */
using UnityEngine;

public abstract class WidgetFormat : WidgetBehavior
{
	#region Fields
	
	[SerializeField]
	protected string _format				="{0}";
	
	#endregion

	#region Properties

	protected string Format
	{
		get
		{
            // A leading "@" marks a language key, so "@title" passes "title" to
            // GameTools.ToLanguage; any other value goes through Utils.GetFormat.
            if (_format.StartsWith("@"))
            {
                return GameTools.ToLanguage(_format.Substring(1));
            }

			return Utils.GetFormat(_format);
		}
	}
	#endregion

    #region PublicMethods
    #endregion

    #region PrivateMethods
    #endregion
}
