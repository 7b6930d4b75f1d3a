using System;

namespace quameVik.Components
{
	internal class GradeData
	{
		public int StarCount;

		public int MoonCount;

		public int SunCount;

		public int CrownCount;

		/// <summary>
		/// Example: score 85 gives a level of 2.54, so 2 crowns. Progress is 0.5, which scales to
		/// 5, giving 2 stars, 1 moon and 0 suns.
		/// </summary>
		public GradeData(int curGrade)
		{
			double num = GradeHelper.CacGrade(curGrade);
			// Uses the same floor as the level bounds, so only whole levels add a crown and the
			// fractional part shows as stars, moons and suns.
			this.CrownCount = (int)Math.Floor(num);
			double num3 = (double)curGrade;
			int num4 = GradeHelper.GetScore((int)num);
			int num5 = GradeHelper.GetScore((int)(num + 1.0));
			double num6 = (double)(num3 - (double)num4) / (double)(num5 - num4);
			double num7 = num6 * 10.0;
			// Progress is scaled to 0..10. Each star is worth 2, each moon 1, and the remainder is
			// counted in steps of 0.35 as suns.
			this.StarCount = (int)Math.Floor(num7 / 2.0);
			this.MoonCount = (int)Math.Floor((num7 - 2.0 * (double)this.StarCount) / 1.0);
			this.SunCount = (int)Math.Floor((num7 - 2.0 * (double)this.StarCount - 1.0 * (double)this.MoonCount) / 0.35);
		}
	}
}
