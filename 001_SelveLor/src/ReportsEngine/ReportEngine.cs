/*
 * Holds plain settings objects for report layout: cell colors, four-sided measurements, border
 * style and width, paper size and margins, date filter bounds, and named report parameters.
 * PaperSetting is the only one with real logic. Its constructor turns the paper type into a width
 * and height through GetPageSize and swaps them when landscape is set. For custom paper it then
 * replaces both with the given sizes. Margins default to one unit on every side.
 */
using System.Collections.Generic;
using System.Drawing;
using static SelveLor.Global.Enums;
using Color = System.Drawing.Color;

namespace SelveLor.ReportsEngine
{
    public class CellColors
    {
        public Color BackgroundColor { get; }

        public Color ForegroundColor { get; }

        public CellColors(Color backgroundColor, Color foregroundColor)
        {
            BackgroundColor = backgroundColor;
            ForegroundColor = foregroundColor;
        }
    }

    public class Dimensions
    {
        private PointF TopLeft { get; set; }
        private PointF BottomRight { get; set; }

        public float Top => TopLeft.Y;

        public float Left => TopLeft.X;

        public float Bottom => BottomRight.Y;

        public float Right => BottomRight.X;


        public Dimensions(float top, float left, float bottom, float right)
        {
            // PointF takes x first, so left is stored as X and top as Y; the public getters read
            // them back with the same mapping.
            TopLeft = new PointF(left, top);
            BottomRight = new PointF(right, bottom);
        }

        /// <summary>
        /// Uses one value for all four sides; this is how the default margin of 1 is built.
        /// </summary>
        public Dimensions(float all) : this(all, all, all, all)
        {
        }
    }

    public class BorderSetting
    {
        public BorderStyles Style { get; set; }
        public double Width { get; set; }

        public BorderSetting(BorderStyles style, double width)
        {
            Style = style;
            Width = width;
        }

        /// <summary>
        /// When only a style is given, the width defaults to 0.
        /// </summary>
        public BorderSetting(BorderStyles style) : this(style, 0)
        {
        }
    }


    public class PaperSetting
    {

        /// <summary>
        /// Paper width minus the left and right margins, truncated toward zero; for A4 portrait
        /// with the default margins, 21.0 - (1 + 1) gives 19.
        /// </summary>
        public int ActualWidth => (int)(Width - ((Margin.Right) + (Margin.Left)));

        public double Width { get; private set; }

        public double Height { get; private set; }

        public PaperType Paper { get; }

        public PaperLayout Layout { get; }

        public Dimensions Margin { get; set; }

        public bool Landscape { get; set; }

        public PaperSetting(PaperType paper, PaperLayout layout,
            Dimensions margin = null, bool landscape = false, double width = 0, double height = 0)
        {
            Paper = paper;
            Layout = layout;
            // A null margin becomes 1 on every side.
            Margin = margin ?? new Dimensions(1);
            // Landscape has to be set before SetPagerSize, because SetPagerSize reads it to decide
            // whether to swap width and height.
            Landscape = landscape;
            SetPagerSize(Paper);
            // Custom paper gets zero sizes from GetPageSize, so the passed width and height
            // replace them here, and they are not swapped for landscape.
            if (paper == PaperType.Custom)
            {
                Width = width;
                Height = height;
            }
        }

        void SetPagerSize(PaperType type)
        {
            double width, hight;
            GetPageSize(type, out width, out hight);
            // In landscape A4 comes out 29.7 wide and 21.0 high.
            Width = Landscape ? hight : width;
            Height = Landscape ? width : hight;
        }

        /// <summary>
        /// Sizes are in centimetres, as Letter's 21.59 by 27.94 shows. Custom leaves both at 0, and
        /// any type without its own case falls back to A4.
        /// </summary>
        public static void GetPageSize(PaperType type, out double width, out double hight)
        {
            width = 0;
            hight = 0;
            switch (type)
            {
                case PaperType.Letter:
                    width = 21.59;
                    hight = 27.94;
                    break;
                case PaperType.A3:
                    width = 29.7;
                    hight = 42.0;
                    break;
                case PaperType.A4:
                    width = 21.0;
                    hight = 29.7;
                    break;
                case PaperType.A5:
                    width = 14.8;
                    hight = 21.0;
                    break;
                case PaperType.Custom:
                    break;
                default:
                    width = 21.0;
                    hight = 29.7;
                    break;
            }
        }
    }

    public class DateFilter
    {
        /// <summary>
        /// Column is not set here and stays 0 until it is assigned.
        /// </summary>
        public DateFilter(string startDate, string endDate, bool filterByDate)
        {
            StartDate = startDate;
            EndDate = endDate;
            FilterByDate = filterByDate;
        }

        public int Column { get; set; }

        public string StartDate { get; set; }

        public string EndDate { get; set; }

        public bool FilterByDate { get; set; }
    }

    public class ReportParameters
    {
        /// <summary>
        /// Short form for a nullable string parameter with no default value that allows blanks.
        /// </summary>
        public ReportParameters(string name) : this(name, ReportParameterDataType.String, true, null, true)
        {
        }

        public ReportParameters(string name, ReportParameterDataType dataType, bool nullable, string defaultValue, bool allowBlank)
        {
            Name = name;
            DataType = dataType;
            Nullable = nullable;
            DefaultValue = defaultValue;
            AllowBlank = allowBlank;
        }

        public string Name { get; set; }

        public ReportParameterDataType DataType { get; set; }

        public bool Nullable { get; set; }

        public string DefaultValue { get; set; }

        public bool AllowBlank { get; set; }

        /// <summary>
        /// Every parameter returns the same fixed prompt text.
        /// </summary>
        public string Prompt => "RtParameter";

        /// <summary>
        /// Builds a new list on each call with four string parameters, each using the short-form
        /// constructor's defaults.
        /// </summary>
        public static List<ReportParameters> GetDefaulteParameters() => new List<ReportParameters>
        {
            new ReportParameters("P_FontName"),
            new ReportParameters("ReportHeader"),
            new ReportParameters("imgHead"),
            new ReportParameters("imgFoot")
        };
    }

}
