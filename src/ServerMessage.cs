using System.Runtime.Serialization;

namespace Kolotibablo
{
	[DataContract]
	internal class ServerMessage
	{
    private string newPropertyValue;

    [DataMember(EmitDefaultValue = false)]
		internal string Header
		{
			get
			{
				return newPropertyValue;
			}
			set
			{
				newPropertyValue = value;
			}
		}

		private string newPropertyValue2;

		[DataMember(EmitDefaultValue = false)]
		internal string Footer
		{
			get
			{
				return newPropertyValue2;
			}
			set
			{
				newPropertyValue2 = value;
			}
		}

		private string newPropertyValue3;

		[DataMember(EmitDefaultValue = false)]
		internal string Body
		{
			get
			{
				return newPropertyValue3;
			}
			set
			{
				newPropertyValue3 = value;
			}
		}

		private string newPropertyValue4;

		[DataMember(EmitDefaultValue = false)]
		internal string Signature
		{
			get
			{
				return newPropertyValue4;
			}
			set
			{
				newPropertyValue4 = value;
			}
		}

		private string newPropertyValue5;

		[DataMember(EmitDefaultValue = false)]
		internal string Token
		{
			get
			{
				return newPropertyValue5;
			}
			set
			{
				newPropertyValue5 = value;
			}
		}
	}
}
