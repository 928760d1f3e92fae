/*
 * Data contract carrying five string parts of a message, each exposed through a property over a
 * private field with no checks or conversion.
 */
using System.Runtime.Serialization;

namespace Kolotibablo
{
	[DataContract]
	internal class ServerMessage
	{
    private string header;

    /// <summary>
    /// The DataMember attribute sits on the property rather than the field, so serialization reads
    /// and writes through these accessors; a null value is omitted from output.
    /// </summary>
    [DataMember(EmitDefaultValue = false)]
		internal string Header
		{
			get
			{
				return header;
			}
			set
			{
				header = value;
			}
		}

		private string footer;

		[DataMember(EmitDefaultValue = false)]
		internal string Footer
		{
			get
			{
				return footer;
			}
			set
			{
				footer = value;
			}
		}

		private string body;

		[DataMember(EmitDefaultValue = false)]
		internal string Body
		{
			get
			{
				return body;
			}
			set
			{
				body = value;
			}
		}

		private string signature;

		[DataMember(EmitDefaultValue = false)]
		internal string Signature
		{
			get
			{
				return signature;
			}
			set
			{
				signature = value;
			}
		}

		private string token;

		[DataMember(EmitDefaultValue = false)]
		internal string Token
		{
			get
			{
				return token;
			}
			set
			{
				token = value;
			}
		}
	}
}
