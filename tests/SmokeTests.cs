using UnityEngine;
using Xunit;

public class SmokeTests
{
	[Fact]
	public void level_one_starts_from_the_menu()
	{
		using (Play play = new Play("total_coins=50"))
		{
			play.start_level(0, 1);
			Assert.Equal("1", Engine.scene_name);
			Assert.Equal("1", play.text("level_number"));
		}
	}
}
