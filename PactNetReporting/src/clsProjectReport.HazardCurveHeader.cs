namespace PactNet.Reporting
{
    using System;
    using System.Linq;

    using DocumentFormat.OpenXml;
    using DocumentFormat.OpenXml.Wordprocessing;
    using DocumentFormat.OpenXml.Packaging;

    using PactNet;
    using PactNet.Results;
    using PactNet.ResultManager;


    public partial class clsProjectReport
    {
        #region Hazard Report

        /// <summary>
        /// Generates the table properties for the first (title) table.
        /// </summary>
        /// <returns>Table Property</returns>
        internal TableProperties GenerateHazardCurveTableProperties()
        {
            // Create table Properties Object
            TableProperties tblProp = new TableProperties();

            // Set Table Width
            TableWidth tblW = new TableWidth() { Width = "0", Type = TableWidthUnitValues.Auto };

            // Set Table Border properties
            // Create Table Border
            TableBorders tblBorders = new TableBorders();

            // Create Borders
            TopBorder topBorder = new TopBorder() { Val = BorderValues.Single, Color = "auto", Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            LeftBorder leftBorder = new LeftBorder() { Val = BorderValues.Single, Color = "auto", Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            BottomBorder bottomBorder = new BottomBorder() { Val = BorderValues.Single, Color = "auto", Size = (UInt32Value)4U, Space = (UInt32Value)0U };
            RightBorder rightBorder = new RightBorder() { Val = BorderValues.Single, Color = "auto", Size = (UInt32Value)4U, Space = (UInt32Value)0U };

            InsideHorizontalBorder insideHBorder = new InsideHorizontalBorder()
                                                       {
                                                           Val = BorderValues.Single,
                                                           Color = "auto",
                                                           Size = (UInt32Value)4U,
                                                           Space = (UInt32Value)0U
                                                       };
            InsideVerticalBorder insideVBorder = new InsideVerticalBorder()
                                                     {
                                                         Val = BorderValues.Single,
                                                         Color = "auto",
                                                         Size = (UInt32Value)4U,
                                                         Space = (UInt32Value)0U
                                                     };

            // Add borders to tblBorders object in specified order
            tblBorders.Append(topBorder);
            tblBorders.Append(leftBorder);
            tblBorders.Append(bottomBorder);
            tblBorders.Append(rightBorder);
            tblBorders.Append(insideHBorder);
            tblBorders.Append(insideVBorder);

            // See References on Table Look
            // OLD WordprocessingML (changed with TableStyle)
            // shows First column or Last column to emphasized 
            // Bit Positions:Description 
            // 6:none=0,first=1,last=2
            // 	 5: none=0, first=1,last=2
            // 4: none=0,First row=1,Last row=2
            // 3: None=0 First Row=1, Last Row=2
            // 2: 0=not filtered for noMatch 1=filteredForNoMatch
            // 1: 1= No horizontal Banding 0= horizontal banding
            // 0: 1= No Vertical Banding, 0= Vertical Banding 
            TableLook tblLook = new TableLook() { Val = "04A0" };

            tblProp.Append(tblW);
            tblProp.Append(tblBorders);
            tblProp.Append(tblLook);

            return tblProp;
        }

        /// <summary>
        /// This table has three columns.
        /// </summary>
        /// <returns>Table Grid for the first (title) table.</returns>
        internal TableGrid GenerateHazardCurveTableGrid()
        {
            TableGrid tg = new TableGrid();
            GridColumn Col0 = new GridColumn() { Width = "1638" };
            GridColumn Col1 = new GridColumn() { Width = "1170" };
            GridColumn Col2 = new GridColumn() { Width = "1260" };
            tg.Append(Col0);
            tg.Append(Col1);
            tg.Append(Col2);
            return tg;
        }

        /// <summary>
        /// Creates the header row that contains the titles:
        /// Intensity No. / Sa(T)-g / MAFE
        /// </summary>
        /// <returns></returns>
        internal TableRow GenerateHazardCurveTableHeaderRow()
        {
            // setup the header row and style

            // Create RowHeader, Cell , Properties, Paragraph, etc and populate them.
            TableRow rowHeader = new TableRow();


            #region Col 1
            TableCell cellRow1Col1 = new TableCell();

            // Set Column width
            TableCellProperties rowHeaderCol1Props = new TableCellProperties();
            TableCellWidth w = new TableCellWidth() { Width = "1638", Type = TableWidthUnitValues.Dxa };
            Shading s = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            rowHeaderCol1Props.Append(w);
            rowHeaderCol1Props.Append(s);

            // Create paragraph and add data for formatting style, justification etc
            Paragraph p00 = new Paragraph();
            ParagraphProperties pp00 = new ParagraphProperties();
            Justification j00 = new Justification() { Val = JustificationValues.Left };
            ParagraphMarkRunProperties rpp00 = new ParagraphMarkRunProperties();
            FontSizeComplexScript fss00 = new FontSizeComplexScript { Val = "16" };
            rpp00.Append(fss00);
            pp00.Append(j00);
            pp00.Append(rpp00);

            // Create run, set text in format style, add/append font Properties
            Run r00 = new Run();
            RunProperties rp00 = new RunProperties();
            FontSizeComplexScript fss00_1 = new FontSizeComplexScript { Val = "16" };
            rp00.Append(fss00_1);

            // Set text value
            Text rr00 = new Text("Intensity No.");

            // Append rp00 and rr00 (run properties and run text element), respectively to r00 (run). See OpenXMLSDK lib
            r00.Append(rp00);
            r00.Append(rr00);

            // Now run has style and text value, append those to paragraph object. 
            p00.Append(pp00);
            p00.Append(r00);

            // Create table cell and append properties and paragraph defined above. This is the first column of table.  
            cellRow1Col1.Append(rowHeaderCol1Props);
            cellRow1Col1.Append(p00);

            #endregion



            #region Col 2
            // Repeat to process Column 2
            TableCell cellRow1Col2 = new TableCell();
            TableCellProperties rowHeaderCol2Props = new TableCellProperties();
            TableCellWidth w1 = new TableCellWidth() { Width = "1170", Type = TableWidthUnitValues.Dxa };
            Shading s1 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            rowHeaderCol2Props.Append(w1);
            rowHeaderCol2Props.Append(s1);

            // Paragraph
            Paragraph p10 = new Paragraph();
            ParagraphProperties pp10 = new ParagraphProperties();
            Justification j10 = new Justification() { Val = JustificationValues.Left };
            ParagraphMarkRunProperties rpp10 = new ParagraphMarkRunProperties();
            FontSizeComplexScript fss10 = new FontSizeComplexScript { Val = "16" };
            rpp10.Append(fss10);
            pp10.Append(j10);
            pp10.Append(rpp10);

            // Run 
            Run r10 = new Run();
            RunProperties rp10 = new RunProperties();
            FontSizeComplexScript fss10_1 = new FontSizeComplexScript { Val = "16" };
            rp10.Append(fss10_1);

            // Run Text           
            Text rr10 = new Text("Sa(T)-g");
            r10.Append(rp10);
            r10.Append(rr10);

            // append to cell 2
            p10.Append(pp10);
            p10.Append(r10);

            // append to cell props
            cellRow1Col2.Append(rowHeaderCol2Props);
            cellRow1Col2.Append(p10);

            #endregion

            #region Col3
            // Create and process Column 3
            TableCell cellRow1Col3 = new TableCell();
            TableCellProperties rowHeaderCol3Props = new TableCellProperties();
            TableCellWidth w2 = new TableCellWidth() { Width = "1260", Type = TableWidthUnitValues.Dxa };
            Shading s2 = new Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };
            rowHeaderCol3Props.Append(w2);
            rowHeaderCol3Props.Append(s2);

            // Paragraph
            Paragraph p20 = new Paragraph();
            ParagraphProperties pp20 = new ParagraphProperties();
            Justification j20 = new Justification() { Val = JustificationValues.Left };
            ParagraphMarkRunProperties rpp20 = new ParagraphMarkRunProperties();
            FontSizeComplexScript fs20 = new FontSizeComplexScript { Val = "16" };
            rpp20.Append(fs20);
            pp20.Append(j20);
            pp20.Append(rpp20);

            // Run 
            Run r20 = new Run();
            RunProperties rp20 = new RunProperties();
            FontSizeComplexScript fss20_1 = new FontSizeComplexScript { Val = "16" };
            rp20.Append(fss20_1);

            // Run Text           
            Text rr20 = new Text("MAFE");
            r20.Append(rp20);
            r20.Append(rr20);

            // append to cell 3
            p20.Append(pp20);
            p20.Append(r20);

            // append to cell props
            cellRow1Col3.Append(rowHeaderCol3Props);
            cellRow1Col3.Append(p20);
            #endregion

            rowHeader.Append(cellRow1Col1); // append col 1 to row header
            rowHeader.Append(cellRow1Col2); // append col 2 to row header
            rowHeader.Append(cellRow1Col3); // append col 3 to row header
            return rowHeader;
        }
        #endregion      
    }
}
