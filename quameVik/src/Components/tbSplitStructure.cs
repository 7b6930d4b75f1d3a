using System;

namespace quameVik.Components
{
    /// <summary>
    /// 九宫切割参数：图片四边不拉伸的宽度（WidthLeft,HeightTop,WidthRight,HeightBottom）。
    /// 设计器字符串：一个数字为四边，四个数字依次为左上右下，"l3"、"t64"、"r7"、"b7" 单独指定一边；
    /// 其它内容（"|"、"x119" 等）不影响四边。
    /// </summary>
    public struct tbSplitStructure
    {
        public static readonly tbSplitStructure Empty = new tbSplitStructure();

        public int WidthLeft { get; private set; }
        public int HeightTop { get; private set; }
        public int WidthRight { get; private set; }
        public int HeightBottom { get; private set; }

        public tbSplitStructure(int all) : this(all, all, all, all)
        {
        }

        public tbSplitStructure(int widthLeft, int heightTop, int widthRight, int heightBottom) : this()
        {
            WidthLeft = widthLeft;
            HeightTop = heightTop;
            WidthRight = widthRight;
            HeightBottom = heightBottom;
        }

        public tbSplitStructure(string split) : this()
        {
            if (string.IsNullOrEmpty(split))
            {
                return;
            }
            int[] sides = new int[4];
            int count = 0;
            foreach (string item in split.Split(','))
            {
                string text = item.Trim();
                int value;
                if (int.TryParse(text, out value))
                {
                    if (count < 4)
                    {
                        sides[count] = value;
                    }
                    count++;
                }
                else if (text.Length > 1 && "ltrb".IndexOf(char.ToLower(text[0])) >= 0 && int.TryParse(text.Substring(1), out value))
                {
                    if (count == 1)
                    {
                        sides[1] = sides[2] = sides[3] = sides[0];
                    }
                    sides["ltrb".IndexOf(char.ToLower(text[0]))] = value;
                    count = 4;
                }
            }
            if (count == 1)
            {
                sides[1] = sides[2] = sides[3] = sides[0];
            }
            WidthLeft = sides[0];
            HeightTop = sides[1];
            WidthRight = sides[2];
            HeightBottom = sides[3];
        }

        public int WidthHorizontal
        {
            get { return WidthLeft + WidthRight; }
        }

        public int HeightVertical
        {
            get { return HeightTop + HeightBottom; }
        }

        public bool IsEmpty
        {
            get { return WidthLeft == 0 && HeightTop == 0 && WidthRight == 0 && HeightBottom == 0; }
        }

        public string GetString
        {
            get { return IsEmpty ? "" : string.Format("{0}, {1}, {2}, {3}", WidthLeft, HeightTop, WidthRight, HeightBottom); }
        }
    }
}
