using System.Runtime.Serialization;

namespace Kolotibablo
{
	[DataContract]
	internal class KoloErrResponse
	{
		[DataMember(EmitDefaultValue = false)]
		internal KoloResponse response;
	}

	[DataContract]
	internal class KoloResponse
	{
		[DataMember(EmitDefaultValue = false)]
		internal string solved;

		[DataMember(EmitDefaultValue = false)]
		internal string balance;

		[DataMember(EmitDefaultValue = false)]
		internal string session;

		[DataMember(EmitDefaultValue = false)]
		internal string login;

		[DataMember(EmitDefaultValue = false)]
		internal string body;

		[DataMember(EmitDefaultValue = false)]
		internal string id;

		[DataMember(EmitDefaultValue = false)]
		internal string is_phrase;

		[DataMember(EmitDefaultValue = false)]
		internal string is_numeric;

		[DataMember(EmitDefaultValue = false)]
		internal string is_calc;

		[DataMember(EmitDefaultValue = false)]
		internal string is_reg;

		[DataMember(EmitDefaultValue = false)]
		internal string min_len;

		[DataMember(EmitDefaultValue = false)]
		internal string max_len;

		[DataMember(EmitDefaultValue = false)]
		internal double earned;

		[DataMember(EmitDefaultValue = false)]
		internal double bid;

		[DataMember(EmitDefaultValue = false)]
		internal int accuracy;

		[DataMember(EmitDefaultValue = false)]
		internal int count;
	}
}
