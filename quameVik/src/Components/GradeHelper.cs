/*
 * Converts experience points to levels and back, and draws a level as a row of icons. GetScore(g)
 * is 10*((g-1)^2 + 4(g-1)), and CacGrade solves that for g, so level 1 starts at score 0, level 2
 * at 50 and level 3 at 120. GetPersent and GradeData both use the pair to find how far a score
 * sits between its level's threshold and the next. DrawGradeImage turns that split into icon
 * counts through GradeData.
 */
using System;
using System.Drawing;
using quameVik.Components.My.Resources;

namespace quameVik.Components
{
    public class GradeHelper
    {

        public static float GetPersent(int score)
        {
            // Flooring gives the level the score has fully reached: score 85 gives 2.54, so level
            // 2.
            int grade = (int)Math.Floor(GradeHelper.CacGrade(score));
            int num2 = GradeHelper.GetScore(grade + 1);
            int num3 = GradeHelper.GetScore(grade);
            // This is the fraction of the way from this level's threshold to the next one. For
            // score 85 it is (85-50)/(120-50) = 0.5.
            return (float)((double)(score - num3) / (double)(num2 - num3));
        }
        /// <summary>
        /// 绘制经验等级
        /// </summary>
        public static void DrawGradeImage(Graphics g, Rectangle rect, int curGrade, Image imgCrown, Image imgSun, Image imgMoon, Image imgStar)
        {
            var gradeData = new GradeData(curGrade);
            // All four loops share x, so each group starts where the previous one ended. The
            // groups run left to right as crowns, suns, moons, then stars.
            int x = 0;
            // 绘制皇冠
            Image bmp = imgCrown;
            for (int i = 0; i < gradeData.CrownCount; i++)
            {
                // Each icon is drawn at its own pixel size and centred vertically in rect. With a
                // rect height of 20 and an icon height of 16, it sits 2 pixels below rect.Y. Only
                // rect.X, rect.Y and rect.Height place the icons.
                g.DrawImage(bmp, new Rectangle(rect.X + x, (int)Math.Round((double)rect.Y + (double)(rect.Height - bmp.Height) / 2.0), bmp.Width, bmp.Height), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                x += bmp.Width;
            }
            //绘制太阳
            bmp = imgSun;
            for (int j = 0; j < gradeData.SunCount; j++)
            {
                g.DrawImage(bmp, new Rectangle(rect.X + x, (int)Math.Round((double)rect.Y + (double)(rect.Height - bmp.Height) / 2.0), bmp.Width, bmp.Height), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                x += bmp.Width;
            }
            //绘制月亮
            bmp = imgMoon;
            for (int k = 0; k < gradeData.MoonCount; k++)
            {
                g.DrawImage(bmp, new Rectangle(rect.X + x, (int)Math.Round((double)rect.Y + (double)(rect.Height - bmp.Height) / 2.0), bmp.Width, bmp.Height), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                x += bmp.Width;
            }
            //绘制星星
            bmp = imgStar;
            for (int l = 0; l < gradeData.StarCount; l++)
            {
                g.DrawImage(bmp, new Rectangle(rect.X + x, (int)Math.Round((double)rect.Y + (double)(rect.Height - bmp.Height) / 2.0), bmp.Width, bmp.Height), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                x += bmp.Width;
            }
        }
        /// <summary>
        /// 根据经验获取当前等级
        /// </summary>
        public static double CacGrade(int score)
        {
            // For a score on a level threshold, score/10 + 4 equals (g+1)^2, so the square root
            // minus 1 returns g exactly. Scores between thresholds give a fractional level.
            return (Math.Sqrt(((double)score / 10) + 4) - 1);
        }
        /// <summary>
        /// 根据等级获取当前等级升级经验
        /// </summary>
        public static int GetScore(int grade)
        {
            return (int)(Math.Round((Math.Pow(((double)grade - 1), 2) + 4 * ((double)grade - 1)) * 10));
        }
    }
}
