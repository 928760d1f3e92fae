using System.Runtime.Serialization;

namespace Kolotibablo
{
	[DataContract]
	internal class KoloAuthData
	{
		[DataMember(EmitDefaultValue = false)]
		internal KoloIdData auth;

		[DataMember(EmitDefaultValue = false)]
		internal KoloData data;
	}
}
