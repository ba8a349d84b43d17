/*
 * Base component for the data managers, holding shared column-index constants and type-letter
 * codes, plus empty virtual Import and Export hooks that subclasses can override.
 */
using UnityEngine;

// Base class for data managers

public class DataManageBase : MonoBehaviour
{
    protected const int NoteIndex = 0;
    protected const int TypeIndex = 1;
    protected const int CSIndex = 2;
    protected const int NameIndex = 3;

    public const string CSType = "A";
    public const string CType = "C";
    public const string SType = "S";
    
	public virtual void Import(string fileStr)
	{
		
	}
	
	public virtual void Export(string fileStr)
	{
		
	}
}
