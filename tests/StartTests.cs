using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
	[Fact]
	public void SceneZeroLoadsMain()
	{
		using (Session s = new Session())
		{
			s.Run("frames 1");
			Assert.Equal("Loading", Application.loadedLevelName);
			s.Run("wait 1");
			Assert.Equal("Main", Application.loadedLevelName);
		}
	}
}
