/*
 * Wraps the repeated MailInfo entries under tag 1. The getter-only list is never null, an empty
 * one writes nothing, and reading appends to it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace DortaZo
{
	/// <summary>
	/// The mail list.
	/// </summary>
	[Serializable]
	[ProtoContract(Name = @"S2CMailDetail")]
	public class S2CMailDetail : IExtensible
	{
		private readonly List<MailInfo> _mailInfo = new List<MailInfo>();
		[ProtoMember(1, Name = @"mailInfo", DataFormat = DataFormat.Default)]
		public List<MailInfo> mailInfo
		{
			get { return _mailInfo; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
