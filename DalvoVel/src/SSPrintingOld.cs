/*
 * Lays out and draws the bands around a printed page: titles and top, bottom, left and right text,
 * placed around a content rectangle that shrinks as each band is drawn. It also holds grid print
 * settings. A PrintSectionsClass list holds PrintSection objects, which are text, bitmap or spacer
 * pieces. DrawAllSections takes each master type in a fixed order, groups its sections by OrderNum
 * and hands each group to DrawAllSubSections. That method measures the group, draws it in a band
 * at one edge of Bounds and shrinks Bounds through its ref parameter, so the next group, and
 * finally the page body, get what remains. Overlay sections are drawn inside the band but do not
 * add to the space it takes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DalvoVel
{
    /// <summary>
    /// Serves only as an enclosing scope; every type below is nested in it and is reached as
    /// SSPrintingOld.Name.
    /// </summary>
    public class SSPrintingOld
    {
        public enum PrintScaling
        {
            /// <summary>
            /// Stored by SSPrintGridInfoClass.PrintScaling; None is 0, so a default-initialized
            /// value is None, and the others follow as 1, 2 and 3.
            /// </summary>
            None = 0,
            FitWidth,
            FitHeight,
            FitOnOnePage,
        }

        /// <summary>
        /// Holds settings for printing a grid; it draws nothing itself, and its setters store
        /// values without checks, so RowList or ColList can be set to null.
        /// </summary>
        public class SSPrintGridInfoClass
        {
            /// <summary>
            /// Both lists start empty rather than null, so callers can add to them directly; the
            /// setters replace the whole list reference.
            /// </summary>
            private List<int> rowList = new List<int>();
            private List<int> colList = new List<int>();

            private string documentName = "GridDocument";

            private bool printFixedColumns = true;
            private bool printFixedRows = true;

            private bool printGridLines = true;

            /// <summary>
            /// Padding(1) sets all four sides to 1.
            /// </summary>
            private Padding printBorder = new Padding(1);
            private Color printBorderColor = Color.Black;

            private PrintScaling printScaling = PrintScaling.FitWidth;

            private bool printPageNumbers = true;


            /// <summary>
            /// A public field rather than a property; the page's band layout is built by adding
            /// PrintSection objects to it.
            /// </summary>
            public PrintSectionsClass Sections = new PrintSectionsClass();

            public SSPrintGridInfoClass()
            {
                
            }

            public List<int> RowList
            {
                get
                {
                    return rowList;
                }
                set
                {
                    rowList = value;
                }
            }

            public List<int> ColList
            {
                get
                {
                    return colList;
                }
                set
                {
                    colList = value;
                }
            }

            public string DocumentName
            {
                get
                {
                    return documentName;
                }
                set
                {
                    documentName = value;
                }
            }

            public bool PrintFixedColumns
            {
                get
                {
                    return printFixedColumns;
                }
                set
                {
                    printFixedColumns = value;
                }
            }

            public bool PrintFixedRows
            {
                get
                {
                    return printFixedRows;
                }
                set
                {
                    printFixedRows = value;
                }
            }

            public bool PrintGridLines
            {
                get
                {
                    return printGridLines;
                }
                set
                {
                    printGridLines = value;
                }
            }

            public Padding PrintBorder
            {
                get
                {
                    return printBorder;
                }
                set
                {
                    printBorder = value;
                }
            }

            public Color PrintBorderColor
            {
                get
                {
                    return printBorderColor;
                }
                set
                {
                    printBorderColor = value;
                }
            }

            public PrintScaling PrintScaling
            {
                get
                {
                    return printScaling;
                }
                set
                {
                    printScaling = value;
                }
            }

            public bool PrintPageNumbers
            {
                get
                {
                    return printPageNumbers;
                }
                set
                {
                    printPageNumbers = value;
                }
            }

        }


        // alignment and ordering of different sections
        public enum PrintSectionMasterAlignment
        {
            /// <summary>
            /// Setting a section's type copies this number into its internal draw order. Drawing
            /// itself follows the fixed order in DrawAllSections: Title, TopText, BottomText,
            /// LeftText, RightText.
            /// </summary>
            Title = 1,
            TopText = 3,
            LeftText = 5,
            RightText = 7,
            BottomText = 9
        }

        /// <summary>
        /// A list of sections with helpers to filter, order and draw them; DrawAllSections and
        /// DrawAllSubSections change the caller's rectangle through a ref parameter.
        /// </summary>
        public class PrintSectionsClass : List<PrintSection>
        {
            /// <summary>
            /// Linear search that returns the first section whose name equals Name by ordinal,
            /// case-sensitive comparison, or null when none match or the list is empty.
            /// </summary>
            public PrintSection GetSectionByName(string Name)
            {
                foreach (PrintSection ps in this)
                {
                    if (ps.sectionName == Name)
                    {
                        return ps;
                    }
                }
                return null;
            }

            public PrintSectionsClass GetSectionsSubList(PrintSectionMasterAlignment SectionType)
            {
                PrintSectionsClass psc = new PrintSectionsClass();

                foreach (PrintSection ps in this)
                {
                    if (ps.SectionType == SectionType)
                    {
                        psc.Add(ps);
                    }
                }
                // Sorts with PrintSection.CompareTo, by OrderNum and then SubOrderNum; e.g.
                // sections with (OrderNum, SubOrderNum) of (2,1), (1,3) and (1,2) come out as
                // (1,2), (1,3), (2,1). List.Sort is not stable, so sections with equal keys may
                // swap places.
                psc.Sort();
                return psc;
            }

            /// <summary>
            /// Filters by OrderNum without sorting, so the source order is kept; DrawAllSections
            /// calls this on a list already sorted by the other overload, which keeps SubOrderNum
            /// order inside each group.
            /// </summary>
            public PrintSectionsClass GetSectionsSubList(int OrderNum)
            {
                PrintSectionsClass psc = new PrintSectionsClass();

                foreach (PrintSection ps in this)
                {
                    if (ps.OrderNum == OrderNum)
                    {
                        psc.Add(ps);
                    }
                }
                return psc;
            }

            public List<int> SectionOrderNumList
            {
                get
                {
                    // Builds the distinct OrderNum values in ascending order; e.g. sections with
                    // OrderNum 3, 1, 3 give [1, 3]. An empty list gives an empty result, so the
                    // draw loops run zero times. The list is rebuilt on every read.
                    List<int> l = new List<int>();
                    foreach (PrintSection ps in this)
                    {
                        if (!l.Contains(ps.OrderNum))
                        {
                            l.Add(ps.OrderNum);
                        }
                    }
                    l.Sort();

                    return l;
                }
            }

            /// <summary>
            /// Computes the band one OrderNum group needs. Along the edge the band spans the full
            /// bounds: width for Top/Bottom, height for Left/Right. Across the edge the value
            /// starts at 0 and is combined with each counted section's height or width through
            /// SSMath.Max. With IncludeOverlays false, overlay sections are left out;
            /// DrawAllSubSections uses false to size the space taken and true to size the area
            /// overlays draw in.
            /// </summary>
            public SizeF CombinedSubsectionSize(Graphics PageGraphics, RectangleF Bounds, PrintSectionAlignment TheAlignment, bool IncludeOverlays)
            {
                if (Count == 0)
                {
                    // An empty group takes no space, not even along the edge.
                    return new SizeF(0,0);
                }

                SizeF s = new SizeF(0,0);

                if (TheAlignment == PrintSectionAlignment.Bottom || TheAlignment == PrintSectionAlignment.Top)
                {
                    s.Width = Bounds.Width;
                }
                else
                {
                    s.Height = Bounds.Height;
                }

                foreach (PrintSection ps in this)
                {
                    if (IncludeOverlays || !ps.Overlay)
                    {
                        if (TheAlignment == PrintSectionAlignment.Bottom || TheAlignment == PrintSectionAlignment.Top)
                        {
                            s.Height = SSMath.Max(s.Height, ps.SectionHeight(PageGraphics, Bounds));
                        }
                        else
                        {
                            s.Width = SSMath.Max(s.Width, ps.SectionWidth(PageGraphics, Bounds));
                        }
                    }
                    
                }

                return s;
            }

            /// <summary>
            /// Draws every band in a fixed order and shrinks Bounds after each group, so what
            /// remains is the page body. The order matters: top and bottom groups are drawn while
            /// Bounds still has its full width, and left and right groups then fit into the height
            /// left between them.
            /// </summary>
            public void DrawAllSections(Graphics PageGraphics, ref RectangleF Bounds, Boolean FirstPage, Boolean LastPage)
            {

                // title - only print if first page
                if (FirstPage)
                {
                    // The list is filtered and sorted; the loop then draws one band per distinct
                    // OrderNum, lowest first, so OrderNum 1 lies nearest the page edge.
                    PrintSectionsClass psOuter = GetSectionsSubList(PrintSectionMasterAlignment.Title);
                    List<int> ol = psOuter.SectionOrderNumList;
                    foreach (int o in ol)
                    {
                        // All sections sharing this OrderNum form one band and are drawn into the
                        // same rectangle.
                        PrintSectionsClass psInner = psOuter.GetSectionsSubList(o);
                        psInner.DrawAllSubSections(PageGraphics, ref Bounds, PrintSectionAlignment.Top);
                    }
                }

                // top text
                {
                    PrintSectionsClass psOuter = GetSectionsSubList(PrintSectionMasterAlignment.TopText);
                    List<int> ol = psOuter.SectionOrderNumList;
                    foreach (int o in ol)
                    {
                        PrintSectionsClass psInner = psOuter.GetSectionsSubList(o);
                        psInner.DrawAllSubSections(PageGraphics, ref Bounds, PrintSectionAlignment.Top);
                    }
                }

                // bottom text
                {
                    PrintSectionsClass psOuter = GetSectionsSubList(PrintSectionMasterAlignment.BottomText);
                    List<int> ol = psOuter.SectionOrderNumList;
                    foreach (int o in ol)
                    {
                        PrintSectionsClass psInner = psOuter.GetSectionsSubList(o);
                        // Bottom groups stack upward: the first group, with the lowest OrderNum,
                        // sits against the bottom edge of Bounds.
                        psInner.DrawAllSubSections(PageGraphics, ref Bounds, PrintSectionAlignment.Bottom);
                    }
                }

                // left text
                {
                    PrintSectionsClass psOuter = GetSectionsSubList(PrintSectionMasterAlignment.LeftText);
                    List<int> ol = psOuter.SectionOrderNumList;
                    foreach (int o in ol)
                    {
                        PrintSectionsClass psInner = psOuter.GetSectionsSubList(o);
                        // Left and right bands get only the height left after the title, top and
                        // bottom bands.
                        psInner.DrawAllSubSections(PageGraphics, ref Bounds, PrintSectionAlignment.Left);
                    }
                }

                // right text
                {
                    PrintSectionsClass psOuter = GetSectionsSubList(PrintSectionMasterAlignment.RightText);
                    List<int> ol = psOuter.SectionOrderNumList;
                    foreach (int o in ol)
                    {
                        PrintSectionsClass psInner = psOuter.GetSectionsSubList(o);
                        psInner.DrawAllSubSections(PageGraphics, ref Bounds, PrintSectionAlignment.Right);
                    }
                }

            }

            /// <summary>
            /// Lays out one OrderNum group at one edge of Bounds, then draws each section into it.
            /// Two sizes are measured. The size without overlays sets how far Bounds shrinks; the
            /// size with overlays sets the rectangle that overlay sections draw in. An overlay
            /// larger than the rest therefore reaches into the remaining area instead of pushing it
            /// further.
            /// </summary>
            public void DrawAllSubSections(Graphics PageGraphics, ref RectangleF Bounds, PrintSectionAlignment TheAlignment)
            {
                SizeF totalSizeNoOverlay = CombinedSubsectionSize(PageGraphics, Bounds, TheAlignment, false);
                SizeF totalSizeWithOverlay = CombinedSubsectionSize(PageGraphics, Bounds, TheAlignment, true);

                RectangleF RectNoOverlay;
                RectangleF RectWithOverlay;

                switch (TheAlignment)
                {
                    case PrintSectionAlignment.Top:

                        // Both rectangles start at the top-left of Bounds; e.g. Bounds
                        // (0,0,800,1000) with a 50-high band leaves Bounds at (0,50,800,950).
                        RectNoOverlay = new RectangleF(Bounds.X, Bounds.Y, totalSizeNoOverlay.Width, totalSizeNoOverlay.Height);
                        RectWithOverlay = new RectangleF(Bounds.X, Bounds.Y, totalSizeWithOverlay.Width, totalSizeWithOverlay.Height);
                       
                        Bounds.Y += totalSizeNoOverlay.Height;
                        Bounds.Height -= totalSizeNoOverlay.Height;

                        break;

                    case PrintSectionAlignment.Bottom:
                        // Both rectangles sit against the bottom edge, so a taller overlay
                        // rectangle reaches upward; e.g. Bounds (0,50,800,950) with a 30-high band
                        // places the band at Y 970 and leaves Height 920.
                        RectNoOverlay = new RectangleF(Bounds.X, Bounds.Y + Bounds.Height - totalSizeNoOverlay.Height, totalSizeNoOverlay.Width, totalSizeNoOverlay.Height);
                        RectWithOverlay = new RectangleF(Bounds.X, Bounds.Y + Bounds.Height - totalSizeWithOverlay.Height, totalSizeWithOverlay.Width, totalSizeWithOverlay.Height);
   
                        // Only Height shrinks; the top edge stays where it is.
                        Bounds.Height -= totalSizeNoOverlay.Height;
                        break;

                    case PrintSectionAlignment.Left:
                        RectNoOverlay = new RectangleF(Bounds.X, Bounds.Y, totalSizeNoOverlay.Width, totalSizeNoOverlay.Height);
                        RectWithOverlay = new RectangleF(Bounds.X, Bounds.Y, totalSizeWithOverlay.Width, totalSizeWithOverlay.Height);

                        // X moves right by the band width and Width shrinks by the same amount;
                        // e.g. X 0 and Width 800 with a 100-wide band give X 100 and Width 700.
                        Bounds.Width -= totalSizeNoOverlay.Width;
                        Bounds.X += totalSizeNoOverlay.Width;

                        break;
                    case PrintSectionAlignment.Right:
                        // The right edges of both rectangles line up with the right edge of
                        // Bounds; only Width shrinks.
                        RectNoOverlay = new RectangleF(Bounds.X + Bounds.Width - totalSizeNoOverlay.Width, Bounds.Y, totalSizeNoOverlay.Width, totalSizeNoOverlay.Height);
                        RectWithOverlay = new RectangleF(Bounds.X + Bounds.Width - totalSizeWithOverlay.Width, Bounds.Y, totalSizeWithOverlay.Width, totalSizeWithOverlay.Height);

                        Bounds.Width -= totalSizeNoOverlay.Width;

                        break;
                    default:
                        // Reached for any value outside the four named members, such as an int
                        // cast to the enum.
                        throw new Exception("PrintInfoClass:SectionsClass:DrawAllSection - SectionAlignment unknown");
                }

                // Sections are drawn in list order, and each gets the whole band rectangle, so
                // placement inside it is up to the section's own DrawSection.
                foreach (PrintSection ps in this)
                {
                    if (ps.Overlay)
                    {
                        ps.DrawSection(PageGraphics, RectWithOverlay, TheAlignment);
                    }
                    else
                    {
                        ps.DrawSection(PageGraphics, RectNoOverlay, TheAlignment);
                    }
                }
            }
        }


        /// <summary>
        /// Base for one drawable piece of a band. Subclasses report their size for given bounds and
        /// draw into the rectangle they are handed. The shared fields hold the master type, the
        /// group (OrderNum) and the place within the group (SubOrderNum).
        /// </summary>
        public abstract class PrintSection : IComparer<PrintSection>, IComparable<PrintSection>
        {
            /// <summary>
            /// Internal fields are set directly by subclass constructors, and GetSectionByName
            /// matches against sectionName.
            /// </summary>
            internal string sectionName;

            /// <summary>
            /// This initializer does not touch internalDrawOrder, which starts at 1, the same
            /// number as Title.
            /// </summary>
            internal PrintSectionMasterAlignment printSectionType = PrintSectionMasterAlignment.Title;

            internal int orderNum = 1;

            private int subOrderNum = 1;

            private int internalDrawOrder = 1;

            internal Boolean overlay;

            /// <summary>
            /// Must return the size the section needs within Bounds; CombinedSubsectionSize reads
            /// only Height for Top/Bottom bands and only Width for Left/Right bands.
            /// </summary>
            public abstract SizeF SectionSize(Graphics e, RectangleF Bounds);

            /// <summary>
            /// Receives the whole band rectangle and the band's edge, so a section can position
            /// itself across the band.
            /// </summary>
            public abstract void DrawSection(Graphics e, RectangleF Bounds, PrintSectionAlignment Alignment);

           
            // overrides initial draw order from section type
            public void OverrideDrawOrder(int DrawOrder)
            {
                // Setting PrintSectionType or SectionType later resets this value to the type's
                // number, so call this after the type is set.
                internalDrawOrder = DrawOrder;
            }

            public int InternalDrawOrder
            {
                get
                {
                    return internalDrawOrder;
                }
            }

            public PrintSectionMasterAlignment PrintSectionType
            {
                get
                {
                    return printSectionType;
                }
                set
                {
                    printSectionType = value;
                    // Keeps the draw order in step with the type; e.g. setting RightText makes it
                    // 7 and wipes out any earlier OverrideDrawOrder.
                    internalDrawOrder = (int)printSectionType;
                }
            }

            public Boolean Overlay
            {
                get
                {
                    return overlay;
                }
                set
                {
                    overlay = value;
                }
            }

            public int SubOrderNum
            {
                get
                {
                    return subOrderNum;
                }
                set
                {
                    subOrderNum = value;
                }
            }

            public string SectionName
            {
                get
                {
                    return sectionName;
                }
                set
                {
                    sectionName = value;
                }
            }

            public int OrderNum
            {
                get
                {
                    return orderNum;
                }
                set
                {
                    orderNum = value;
                }
            }

            public PrintSectionMasterAlignment SectionType
            {
                get
                {
                    return PrintSectionType;
                }
                set
                {
                    // Wraps PrintSectionType, so assigning through either name has the same effect
                    // on the draw order.
                    PrintSectionType = value;
                }
            }

            public float SectionHeight(Graphics e, RectangleF Bounds)
            {
                // Each call runs the full SectionSize measurement, and SectionWidth does the same.
                return SectionSize(e, Bounds).Height;
            }

            public float SectionWidth(Graphics e, RectangleF Bounds)
            {
                return SectionSize(e, Bounds).Width;
            }

            #region comparison functions
            // for IComparer
            public int Compare(PrintSection x, PrintSection y)
            {
                // Ignores this instance and compares its two arguments: by OrderNum, and by
                // SubOrderNum only on a tie. For example, (1,2) against (1,1) gives a positive
                // result, and so does (2,1) against (1,5).
                if (x.OrderNum.CompareTo(y.OrderNum) == 0)
                {
                    return x.SubOrderNum.CompareTo(y.SubOrderNum);
                }

                return x.OrderNum.CompareTo(y.OrderNum);
            }

            // for icomparable
            public int CompareTo(PrintSection other)
            {
                // Gives the same ordering as Compare and is the one List.Sort uses in
                // GetSectionsSubList; a null other throws NullReferenceException.
                if (OrderNum.CompareTo(other.OrderNum) == 0)
                {
                    return SubOrderNum.CompareTo(other.SubOrderNum);
                }

                return OrderNum.CompareTo(other.OrderNum);
            }
            #endregion
        }



        /// <summary>
        /// Both overrides pass the bitmap's pixel size, the given bounds and the scaling settings
        /// to SSGraphics.RescalePercentage. SectionSize receives the remaining page area, while
        /// DrawSection receives the band rectangle.
        /// </summary>
        public class PrintBitmapSection : PrintSection
        {
            /// <summary>
            /// Must be set before the section is measured or drawn; both overrides read its Width
            /// and Height directly, so null throws NullReferenceException.
            /// </summary>
            private Bitmap sectionBitmap;

            private Boolean maintainAspectRatio = true;

            private Boolean useMaximumSize;

            private float scalePercentage = 1.0f;

            /// <summary>
            /// Sets placement across the band. Along the band the image always starts at Bounds.X
            /// for Top/Bottom bands and at Bounds.Y for Left/Right bands.
            /// </summary>
            private PrintSectionAlignment2 secAlignment = PrintSectionAlignment2.Center;

            public Boolean UseMaximumSize
            {
                get
                {
                    return useMaximumSize;
                }
                set
                {
                    useMaximumSize = value;
                }
            }

            public PrintSectionAlignment2 SecAlignment
            {
                get
                {
                    return secAlignment;
                }
                set
                {
                    secAlignment = value;
                }
            }

            public float ScalePercentage
            {

                get
                {
                    return scalePercentage;
                }
                set
                {
                    scalePercentage = value;
                }
            }

            public Boolean MaintainAspectRatio
            {
                get
                {
                    return maintainAspectRatio;
                }
                set
                {
                    maintainAspectRatio = value;
                }
            }

            public Bitmap SectionBitmap
            {
                get
                {
                    return sectionBitmap;
                }
                set
                {
                    sectionBitmap = value;
                }
            }

            public override SizeF SectionSize(Graphics e, RectangleF Bounds)
            {
                SizeF sectionSize = new SizeF();
                SizeF boundsSize = new SizeF();

                sectionSize.Width = sectionBitmap.Width;
                sectionSize.Height = sectionBitmap.Height;
                boundsSize.Height = Bounds.Height;
                boundsSize.Width = Bounds.Width;

                SizeF scaledSize;

                float widthScale;
                float heightScale;

                scaledSize = SSGraphics.RescalePercentage(sectionSize, boundsSize, scalePercentage, maintainAspectRatio, useMaximumSize, out widthScale, out heightScale);

                return scaledSize;
            }




            public override void DrawSection(Graphics e, RectangleF Bounds, PrintSectionAlignment Alignment)
            {
                SizeF sectionSize = new SizeF();
                SizeF boundsSize = new SizeF();

                sectionSize.Width = sectionBitmap.Width;
                sectionSize.Height = sectionBitmap.Height;
                boundsSize.Height = Bounds.Height;
                boundsSize.Width = Bounds.Width;

                SizeF scaledSize;

                float widthScale;
                float heightScale;

                scaledSize = SSGraphics.RescalePercentage(sectionSize, boundsSize, scalePercentage, maintainAspectRatio, useMaximumSize, out widthScale, out heightScale);

                // The source rectangle is the whole bitmap in pixels, so DrawImage scales all of
                // it into destRect.
                RectangleF srcRect = new RectangleF(0, 0, sectionBitmap.Width, sectionBitmap.Height);
                // Starts at the band's top-left corner with the scaled size; the branches below
                // only shift it across the band.
                RectangleF destRect = new RectangleF(new PointF(Bounds.X,Bounds.Y),scaledSize);

                if (Alignment == PrintSectionAlignment.Bottom || Alignment == PrintSectionAlignment.Top)
                {
                    if (secAlignment != PrintSectionAlignment2.Near)
                    {
                        if (secAlignment == PrintSectionAlignment2.Center)
                        {
                            // Centers along X; e.g. Bounds.Left 0, Width 800 and an image 200 wide
                            // give X 300.
                            destRect.X = Bounds.Left + (Bounds.Width / 2) - (destRect.Width / 2);
                        }
                        else if (secAlignment == PrintSectionAlignment2.Far)
                        {
                            // Right-aligns; with the same numbers X becomes 600.
                            destRect.X = Bounds.Left + Bounds.Width - destRect.Width;
                        }
                    }
                }
                else
                {
                    if (secAlignment != PrintSectionAlignment2.Near)
                    {
                        if (secAlignment == PrintSectionAlignment2.Center)
                        {
                            // Centers vertically for side bands; e.g. Top 50, Height 900 and an
                            // image 100 high give Y 450.
                            destRect.Y = Bounds.Top + (Bounds.Height / 2) - (destRect.Height / 2);
                        }
                        else if (secAlignment == PrintSectionAlignment2.Far)
                        {
                            destRect.Y = Bounds.Top + Bounds.Height - destRect.Height;
                        }
                    }
                }

                e.DrawImage(sectionBitmap, destRect, srcRect, GraphicsUnit.Pixel);

            }
        }

        // text section
        public class PrintTextSection : PrintSection
        {
            /// <summary>
            /// Rotation in degrees; only 0, 90, 180 and 270 are handled, and DrawSection throws for
            /// any other value.
            /// </summary>
            private float rotation;

            /// <summary>
            /// Font(FontFamily, float) measures size in points, so the default is 20 pt serif.
            /// </summary>
            private Font sectionFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSerif, 20);

            /// <summary>
            /// Holds $n$ tokens; ReplaceTemplateInfo rebuilds sectionText from it, so text assigned
            /// directly to SectionText is lost on the next call.
            /// </summary>
            private string sectionTextTemplate = "";

            private string sectionText = "";

            /// <summary>
            /// Shared by measuring and drawing, so both lay the text out the same way.
            /// </summary>
            private StringFormat sectionStringFormat = new StringFormat();

            private Color sectionColor = Color.Black;

            public PrintTextSection(PrintSectionMasterAlignment SectionType, int OrderNum)
            {
                // The order is set through the field and the type through the property, so
                // internalDrawOrder follows the type; SubOrderNum stays 1.
                orderNum = OrderNum;
                this.PrintSectionType = SectionType;
            }

            public PrintTextSection(PrintSectionMasterAlignment SectionType, int OrderNum, string SectionText)
            {
                orderNum = OrderNum;
                this.PrintSectionType = SectionType;
                sectionText = SectionText;
            }

            public PrintTextSection(PrintSectionMasterAlignment SectionType, int OrderNum, string SectionText, Font SectionFont, StringFormat SectionStringFormat)
            {
                orderNum = OrderNum;
                this.PrintSectionType = SectionType;
                sectionText = SectionText;
                // The caller's Font and StringFormat objects are stored by reference, so later
                // changes to them show up here.
                sectionFont = SectionFont;
                sectionStringFormat = SectionStringFormat;
            }

            public float Rotation
            {
                get
                {
                    return rotation;
                }
                set
                {
                    rotation = value;
                }
            }


            public Font SectionFont
            {
                get
                {
                    return sectionFont;
                }
                set
                {
                    sectionFont = value;
                }
            }

            public string SectionTextTemplate
            {
                get
                {
                    return sectionTextTemplate;
                }
                set
                {
                    sectionTextTemplate = value;
                }
            }

            public string SectionText
            {
                get
                {
                    return sectionText;
                }
                set
                {
                    sectionText = value;
                }
            }

            public StringFormat SectionStringFormat
            {
                get
                {
                    return sectionStringFormat;
                }
                set
                {
                    sectionStringFormat = value;
                }
            }


            public Color SectionColor
            {
                get
                {
                    return sectionColor;
                }
                set
                {
                    sectionColor = value;
                }
            }


            public void ReplaceTemplateInfo(params string[] TemplateReplacementString)
            {
                // Always starts from the template, so repeated calls with new values do not build
                // on earlier results.
                sectionText = sectionTextTemplate;

                // Token numbers start at 1, and argument i-1 replaces $i$; e.g. template "Page $1$
                // of $2$" with ("3", "10") gives "Page 3 of 10". Replacements run in order, so an
                // argument that contains $2$ is itself replaced on the next pass. With no
                // arguments the text equals the template.
                for (int i = 1; i <= TemplateReplacementString.GetLength(0); i++)
                {
                    sectionText = sectionText.Replace("$" + i.ToString() + "$", TemplateReplacementString[i-1]);
                }
            }

            public override SizeF SectionSize(Graphics PageGraphics, RectangleF Bounds)
            {
                // Measures the unrotated text with Bounds as the layout box, so long text wraps to
                // Bounds.Width; for 90 and 270 the result is then swapped to match the turned
                // text.
                SizeF s = PageGraphics.MeasureString(sectionText, sectionFont, new SizeF(Bounds.Width, Bounds.Height), sectionStringFormat);

                if (rotation == 90 || rotation == 270)
                {
                    float tempSize = s.Width;
                    s.Width = s.Height;
                    s.Height = tempSize;
                }

                return s;
            }

            public override void DrawSection(Graphics PageGraphics, RectangleF Bounds, PrintSectionAlignment TheAlignment)
            {
                if (rotation == 0)
                {
                    using (SolidBrush textBrush = new System.Drawing.SolidBrush(sectionColor))
                    {
                        PageGraphics.DrawString(sectionText, sectionFont, textBrush, Bounds, sectionStringFormat);
                    }
                }
                else
                {
                    Bitmap undrawnText;

                    // A layout box with width and height exchanged at origin 0,0: the text is laid
                    // out in the unrotated frame, and the bitmap is then turned to fit Bounds.
                    RectangleF rotatedBounds = new RectangleF(0,0,Bounds.Height, Bounds.Width);

                    if (rotation == 90 || rotation == 270)
                    {
                        // The bitmap is Bounds.Height wide and Bounds.Width high, so after a
                        // quarter turn it matches Bounds. The int casts truncate, e.g. 40.7
                        // becomes 40, and a size that truncates to 0 makes the Bitmap constructor
                        // throw ArgumentException.
                        undrawnText = new Bitmap((int)Bounds.Height, (int)Bounds.Width);

                        using (Graphics g = Graphics.FromImage(undrawnText))
                        using (SolidBrush backBrush = new SolidBrush(Color.BurlyWood), textBrush = new SolidBrush(SectionColor))
                        {
                            // The background is filled with BurlyWood so that MakeTransparent can
                            // clear it later; any pixel of exactly that color, text included, also
                            // becomes transparent.
                            g.FillRectangle(backBrush, rotatedBounds);
                            g.DrawString(SectionText, SectionFont, textBrush, rotatedBounds, SectionStringFormat);
                        }

                        if (rotation == 90)
                        {
                            // Rotate90FlipNone turns the image clockwise; Rotate270FlipNone turns
                            // it counterclockwise.
                            undrawnText.RotateFlip(RotateFlipType.Rotate90FlipNone);
                        }
                        else
                        {
                            undrawnText.RotateFlip(RotateFlipType.Rotate270FlipNone);
                        }                       
                    }
                    else if (rotation == 180)
                    {
                        // A half turn keeps the size, so the bitmap and the layout box use Bounds'
                        // own width and height.
                        undrawnText = new Bitmap((int)Bounds.Width, (int)Bounds.Height);
                        rotatedBounds = new RectangleF(0, 0, Bounds.Width, Bounds.Height);

                        using (Graphics g = Graphics.FromImage(undrawnText))
                        using (SolidBrush backBrush = new SolidBrush(Color.BurlyWood), textBrush = new SolidBrush(SectionColor))
                        {
                            g.FillRectangle(backBrush, rotatedBounds);
                            g.DrawString(SectionText, SectionFont, textBrush, rotatedBounds, SectionStringFormat);
                        }

                        undrawnText.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    }
                    else
                    {
                        // Reached for any rotation other than 0, 90, 180 and 270, including 360 or
                        // -90.
                        throw new Exception("PrintInfoClass:TextSection - Rotation other than 90, 270, and 180 not currently supported");
                    }

                    undrawnText.MakeTransparent(Color.BurlyWood);

                    // DrawImage into a RectangleF scales the bitmap to Bounds, so the truncated
                    // pixel size is stretched back to the exact float bounds.
                    PageGraphics.DrawImage(undrawnText, Bounds);
                    // The temporary bitmap is disposed right after drawing and is not kept between
                    // pages.
                    undrawnText.Dispose();
                                          
                }
            }

        }

        // spacer section
        public class PrintSpacerSection : PrintSection
        {
            /// <summary>
            /// The size is reported regardless of bounds; the two-argument constructor leaves it at
            /// 0 by 0, so the spacer takes no space until Width and Height are set.
            /// </summary>
            private int width;

            private int height;

            public PrintSpacerSection(PrintSectionMasterAlignment SectionType, int OrderNum)
            {
                orderNum = OrderNum;
                this.PrintSectionType = SectionType;
            }

            public PrintSpacerSection(PrintSectionMasterAlignment SectionType, int OrderNum, int Width, int Height)
            {
                orderNum = OrderNum;
                this.PrintSectionType = SectionType;
                width = Width;
                height = Height;
            }

            public int Width
            {
                get
                {
                    return width;
                }
                set
                {
                    width = value;
                }
            }

            public int Height
            {
                get
                {
                    return height;
                }
                set
                {
                    height = value;
                }
            }

            public override SizeF SectionSize(Graphics e, RectangleF Bounds)
            {
                // The fixed size counts toward the band size like any other section, which leaves
                // an empty gap of that size.
                return new SizeF(width, height);
            }

            // displays nothing
            public override void DrawSection(Graphics e, RectangleF Bounds, PrintSectionAlignment Alignment)
            {
                // Nothing is drawn; only the space reported by SectionSize matters.
                return;
            }
        }

        // alignment and ordering of different sections
        public enum PrintSectionAlignment
        {
            /// <summary>
            /// The edge of Bounds a band is placed on; DrawAllSubSections throws for any other
            /// value.
            /// </summary>
            Top = 1,
            Bottom,
            Left,
            Right
        }

        public enum PrintSectionAlignment2
        {
            /// <summary>
            /// Placement across a band, used by PrintBitmapSection: Near is left or top, Center is
            /// the middle, Far is right or bottom.
            /// </summary>
            Near = 1,
            Center,
            Far
        }
    }
}
