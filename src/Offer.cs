/*
 * Data contract for an offer record holding text, numeric and flag members. Every member uses
 * EmitDefaultValue = false, so nulls, zeros and false values are left out when the object is
 * serialized.
 */
using System.Runtime.Serialization;

namespace Kolotibablo
{
	[DataContract]
	internal class Offer
	{
		[DataMember(EmitDefaultValue = false)]
		internal string Caption;

		[DataMember(EmitDefaultValue = false)]
		internal int Level;

		[DataMember(EmitDefaultValue = false)]
		internal string Details;

		[DataMember(EmitDefaultValue = false)]
		internal double Rate;

		[DataMember(EmitDefaultValue = false)]
		internal int Minutes;

		[DataMember(EmitDefaultValue = false)]
		internal int Seconds;

		[DataMember(EmitDefaultValue = false)]
		internal double Bonus;

		/// <summary>
		/// A false IsActive or IsEnabled is omitted from the output, so a reader must treat a
		/// missing flag as false.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		internal bool IsActive;

		[DataMember(EmitDefaultValue = false)]
		internal bool IsEnabled;

		[DataMember(EmitDefaultValue = false)]
		internal string Url;

		[DataMember(EmitDefaultValue = false)]
		internal string Note;
  }
}
