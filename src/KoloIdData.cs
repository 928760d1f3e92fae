using System.Runtime.Serialization;

namespace Kolotibablo
{
	[DataContract]
	internal class KoloIdData
	{
		[DataMember(EmitDefaultValue = false)]
		internal int id;

		[DataMember(EmitDefaultValue = false)]
		internal string sign;

		[DataMember(EmitDefaultValue = false)]
		internal string key;
	}
}
