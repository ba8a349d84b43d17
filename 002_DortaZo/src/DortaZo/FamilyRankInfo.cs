/*
 * Protobuf-net ranking row with six required members: familyId and name as strings in fields 1 and
 * 2, then num, trophy, lastRanking and familyIcon as varints in fields 3 to 6.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// One row of the guild ranking.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"FamilyRankInfo")]
	public class FamilyRankInfo : IExtensible
	{
		private string _familyId;
		/// <summary>
		/// familyId is carried as text, not as a number, in field 1 under key byte 0x0A.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"familyId", DataFormat = DataFormat.Default)]
		public string familyId
		{
			get { return _familyId; }
			set { _familyId = value; }
		}
		private string _name;
		[ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = DataFormat.Default)]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private int _num;
		[ProtoMember(3, IsRequired = true, Name = @"num", DataFormat = DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}
		private int _trophy;
		[ProtoMember(4, IsRequired = true, Name = @"trophy", DataFormat = DataFormat.TwosComplement)]
		public int trophy
		{
			get { return _trophy; }
			set { _trophy = value; }
		}
		private int _lastRanking;
		/// <summary>
		/// lastRanking is a plain int; required, so a value of 0 is still written, as 0x28 0x00.
		/// </summary>
		[ProtoMember(5, IsRequired = true, Name = @"lastRanking", DataFormat = DataFormat.TwosComplement)]
		public int lastRanking
		{
			get { return _lastRanking; }
			set { _lastRanking = value; }
		}
		private int _familyIcon;
		/// <summary>
		/// familyIcon is an int id at field 6 with key 0x30; the int type alone sets no range on
		/// it.
		/// </summary>
		[ProtoMember(6, IsRequired = true, Name = @"familyIcon", DataFormat = DataFormat.TwosComplement)]
		public int familyIcon
		{
			get { return _familyIcon; }
			set { _familyIcon = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
