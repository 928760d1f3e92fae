using System.Runtime.Serialization;

namespace Kolotibablo
{
	[DataContract]
	internal class KoloData
	{
		[DataMember(EmitDefaultValue = false)]
		internal string id;

		[DataMember(EmitDefaultValue = false)]
		internal string action;

		[DataMember(EmitDefaultValue = false)]
		internal string login;

		[DataMember(EmitDefaultValue = false)]
		internal string password;

		[DataMember(EmitDefaultValue = false)]
		internal string password_hash;

		[DataMember(EmitDefaultValue = false)]
		internal bool isSavePassword;

		[DataMember(EmitDefaultValue = false)]
		internal string guesstext;
	}
}
