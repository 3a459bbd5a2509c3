/*
 * Checks that SerializationHelper round-trips non-ASCII letters: the XML keeps them literally and
 * deserializing gives back the same text.
 */
using System;
using Xunit;

namespace ibanfinder.Tests
{
	public class SerializationHelperTests
	{
		public class Holder
		{
			public string Text { get; set; }
		}

		[Fact]
		public void NonAsciiTextComesBackEqual()
		{
			string xml = SerializationHelper.Serialize(new Holder { Text = "Sparkasse KölnBonn, Straße Ý" });

			Holder back = (Holder)SerializationHelper.Deserialize(typeof(Holder), xml);

			Assert.Contains("KölnBonn", xml);
			Assert.Equal("Sparkasse KölnBonn, Straße Ý", back.Text);
		}
	}
}
