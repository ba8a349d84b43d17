/*
 * Returns the accepted newName, the required setNameNum counter and the costItem list under tags 1
 * to 3. newName is a length-prefixed UTF-8 string. For example, a four-character name whose
 * characters each take two UTF-8 bytes costs eight bytes, plus one length byte and one key byte.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// Reply to a rename: the name, the renames so far and their cost.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CSetName")]
	public class S2CSetName : IExtensible
	{
		private string _newName;
		[ProtoMember(1, IsRequired = true, Name = @"newName", DataFormat = DataFormat.Default)]
		public string newName
		{
			get { return _newName; }
			set { _newName = value; }
		}
		private int _setNameNum;
		[ProtoMember(2, IsRequired = true, Name = @"setNameNum", DataFormat = DataFormat.TwosComplement)]
		public int setNameNum
		{
			get { return _setNameNum; }
			set { _setNameNum = value; }
		}
		/// <summary>
		/// costItem may be empty. An empty list writes nothing and reads back as an empty list.
		/// </summary>
		private readonly List<ChangeItem> _costItem = new List<ChangeItem>();
		[ProtoMember(3, Name = @"costItem", DataFormat = DataFormat.Default)]
		public List<ChangeItem> costItem
		{
			get { return _costItem; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
