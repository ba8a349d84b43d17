/*
 * Carries one required score as a signed varint under tag 1. For example, a score of 300 encodes
 * as the key 0x08 plus two varint bytes, while any negative score takes ten varint bytes.
 */
using System;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The guild's new score.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CScoreRefresh")]
	public class S2CScoreRefresh : IExtensible
	{
		private int _score;
		[ProtoMember(1, IsRequired = true, Name = @"score", DataFormat = DataFormat.TwosComplement)]
		public int score
		{
			get { return _score; }
			set { _score = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
