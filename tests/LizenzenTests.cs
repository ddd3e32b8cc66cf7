using BrameRia.Lizenzen;
using Xunit;

namespace BrameRia.Tests
{
	public class LizenzenTests
	{
		[Fact]
		public void EmptyKeyIsRefused()
		{
			Assert.False(BrameRia.Lizenzen.Lizenzen.LizenzTest(""));
		}
	}
}
