/*
 * Plain data contract with a price, two integer times and two strings; members left at their
 * default value are not written.
 */
using System.Runtime.Serialization;

namespace Kolotibablo
{
	[DataContract]
	internal class MegaBoost
	{
		[DataMember(EmitDefaultValue = false)]
		internal double price;

		[DataMember(EmitDefaultValue = false)]
		internal int timeleft;

		[DataMember(EmitDefaultValue = false)]
		internal string type;

		[DataMember(EmitDefaultValue = false)]
		internal string message;

		[DataMember(EmitDefaultValue = false)]
		internal int time;
	}
}
