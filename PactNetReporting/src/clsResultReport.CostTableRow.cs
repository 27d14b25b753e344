using System;
using System.Drawing;
using System.Drawing.Imaging;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Wordprocessing = DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using ws = DocumentFormat.OpenXml.Office.Word;
using System.Windows.Forms;
using PactNet;
using PactNet.Results;
using System.Xml;
using Nevron.Chart;

namespace PactNet.Reporting
{
    public partial class clsResultReport
    {
        
        #region Supporting Methods

        



        #region Table Formatting
        internal TableRow GenerateCostTableRow(string FragID, string FragName, double LossValue, double LossPercent)
        {
            //Create the table row
            TableRow tr = new TableRow();

            //Create the Row

            //Create the Frag ID Cell
            TableCell fragIDCell = new TableCell();

            //Create the Frag id cell properties
            TableCellProperties FragIDCellProp = new TableCellProperties();

            //Create the Cell Width properties
            TableCellWidth FragIDCellWidth = new TableCellWidth { Type = TableWidthUnitValues.Dxa, Width = "1350" };

            //Create the Cell shading properties
            Wordprocessing.Shading Shade4 = new Wordprocessing.Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            //Append the cell width properties
            FragIDCellProp.Append(FragIDCellWidth);

            //Append the frag id cell properties
            FragIDCellProp.Append(Shade4);

            //Create the paragraph that goes into the Frag ID Cell
            Paragraph p1 = new Paragraph();

            // Create Paragraph Properties
            ParagraphProperties TableParagraphProperties4 = new ParagraphProperties();

            //Create justifaction 
            Justification TableJustification4 = new Justification() { Val = JustificationValues.Left };

            //Create Style properties
            ParagraphMarkRunProperties ParagraphMarkRunProperties4 = new ParagraphMarkRunProperties();

            //Create run properties
            FontSize Runfontsize = new FontSize() { Val = "18" };

            //Append the FontSize to the style properties
            ParagraphMarkRunProperties4.Append(Runfontsize);

            //Append the properties to the paragraph properties
            TableParagraphProperties4.Append(TableJustification4);
            TableParagraphProperties4.Append(ParagraphMarkRunProperties4);


            //Create run for the frag ID
            Run R1 = new Run();

            //Run properties
            RunProperties RR1 = new RunProperties();
            FontSize FontSize1 = new FontSize() { Val = "18" };
            RR1.Append(FontSize1);

            //Build the text
            Text T1 = new Text();

            T1.Text = FragID;

            //Append the run properties and the text to the run
            R1.Append(RR1);
            R1.Append(T1);

            //append the paragraph properties and the run to the paragraph
            p1.Append(TableParagraphProperties4);
            p1.Append(R1);


            //Append the cell properties and the paragraph to the cell 
            fragIDCell.Append(FragIDCellProp);
            fragIDCell.Append(p1);




            //Create the building component (fragilty portion) name cell 
            TableCell TypeCell = new TableCell();

            //Create the building component name cell properties
            TableCellProperties TypeProperties = new TableCellProperties();

            //Create the witdh properties
            TableCellWidth  TypeWidth = new TableCellWidth { Type = TableWidthUnitValues.Dxa, Width = "5508" };

            //Create the Shading Properties
            Wordprocessing.Shading Shade2 = new Wordprocessing.Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            //Append the width properties 
            TypeProperties.Append(TypeWidth);

            //Append the Shading Properties
            TypeProperties.Append(Shade2);

            //Create the building component (fragilty portion) paragraph
            Paragraph p2 = new Paragraph();

            //Create the paragraph properties
            ParagraphProperties p2paraprop = new ParagraphProperties();

            //Create the justification properties
            Justification TableJustification2 = new Justification() { Val = JustificationValues.Left };
            
            //Create the Style properties
            ParagraphMarkRunProperties ParagraphMarkRunProperties2 = new ParagraphMarkRunProperties();

            //Create the font size properies
            FontSize Fontsize = new FontSize() { Val = "18" };

            //Append the font size properits and the style properties
            ParagraphMarkRunProperties2.Append(Fontsize);

            //Append the justification and the style properties to the paragraph properties
            p2paraprop.Append(TableJustification2);
            p2paraprop.Append(ParagraphMarkRunProperties2);


            //Create the run that will contain the fragility name
            Run TypeRun = new Run();

            //Create the run properties
            RunProperties TypeRunProperties = new RunProperties();
            FontSize TypeFontSize = new FontSize() { Val = "18" };
            TypeRunProperties.Append(TypeFontSize);

            //Create the text itself
            Text TypeText = new Text();
            TypeText.Text = FragName;

            //append the properties and the text to the run
            TypeRun.Append(TypeRunProperties);
            TypeRun.Append(TypeText);

            //Append the paragraph properties and the run to the paragraph
            p2.Append(p2paraprop);
            p2.Append(TypeRun);


            //Append the cell properties and the paragraph to the cell
            TypeCell.Append(TypeProperties);
            TypeCell.Append(p2);








            //Create the cost value cell
            TableCell CostCell1 = new TableCell();

            //Create the cost value cell properties
            TableCellProperties CostCell1Prop = new TableCellProperties();

            //Create the width properties
            TableCellWidth CostCell1Width = new TableCellWidth { Type = TableWidthUnitValues.Dxa, Width = "1620" };

            // Create Shading
            Wordprocessing.Shading Shade = new Wordprocessing.Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            //append the width properties
            CostCell1Prop.Append(CostCell1Width);

            //Append the shading properties
            CostCell1Prop.Append(Shade);

            //Create the paragraph the contains the losss
            Paragraph p3 = new Paragraph();

            //Create the paragraph properties
            ParagraphProperties p3paraprop = new ParagraphProperties();

            //Create the justification
            Justification SummaryTable5Justification = new Justification() { Val = JustificationValues.Right };

            //Create the style properties
            ParagraphMarkRunProperties ParagraphMarkRunProperties = new ParagraphMarkRunProperties();

            //Create the font size
            FontSize SummaryTableCost5Size = new FontSize() { Val = "20" };
            FontSizeComplexScript SummaryTableCost5Size2 = new FontSizeComplexScript() { Val = "16" };

            //Append the font size and font properties
            ParagraphMarkRunProperties.Append(SummaryTableCost5Size);
            ParagraphMarkRunProperties.Append(SummaryTableCost5Size2);

            //Append the justification and the font size to the paragraph properties
            p3paraprop.Append(SummaryTable5Justification);
            p3paraprop.Append(ParagraphMarkRunProperties);

            //now create the run that will store the lossvalue
            Run CostValue1Run = new Run();

            //Create the Run Properties
            RunProperties CostValue1RunProperties = new RunProperties();

            //Create the Run Font Size 
            FontSize CostValue1FontSize = new FontSize() { Val = "20" };
            FontSizeComplexScript CostValue1FontSize2 = new FontSizeComplexScript() { Val = "16" };

            //Append the run properties
            CostValue1RunProperties.Append(CostValue1FontSize);
            CostValue1RunProperties.Append(CostValue1FontSize2);

            //Create the text
            Text CostValue1Text = new Text();
            CostValue1Text.Text = LossValue.ToString("$###,###,###,###,##0");

            //Append the proprties and text
            CostValue1Run.Append(CostValue1RunProperties);
            CostValue1Run.Append(CostValue1Text);


            //Append the paragraph properties and the run to the paragraph
            p3.Append(p3paraprop);
            p3.Append(CostValue1Run);

            //append the cell properies and the paragraph to the cell 
            CostCell1.Append(CostCell1Prop);
            CostCell1.Append(p3);






            //Create the loss percent cell
            TableCell CostCell2 = new TableCell();

            //Create the loss percent cell properties
            TableCellProperties CostCell2Prop = new TableCellProperties();

            //Create the width propertine
            TableCellWidth CostCell2Width = new TableCellWidth { Type = TableWidthUnitValues.Dxa, Width = "990" };

            //Create the shading
            Wordprocessing.Shading Shade3 = new Wordprocessing.Shading() { Val = ShadingPatternValues.Clear, Color = "auto", Fill = "auto" };

            //Append the width properties and the shading properties
            CostCell2Prop.Append(CostCell2Width);
            CostCell2Prop.Append(Shade3);

            //Create the paragraph that stores the percent
            Paragraph p4 = new Paragraph();

            //Create the paragraph properties
            ParagraphProperties p4paraprop = new ParagraphProperties();

            //Create the paragraph justification
            Justification TableJustification3 = new Justification() { Val = JustificationValues.Right };

            //Create the Paragraph style
            ParagraphMarkRunProperties ParagraphMarkRunProperties3 = new ParagraphMarkRunProperties();

            //Create font sizes and append
            FontSize ParaFontsize = new FontSize() { Val = "20" };
            FontSizeComplexScript ParaFontsize2 = new FontSizeComplexScript() { Val = "16" };
            ParagraphMarkRunProperties3.Append(ParaFontsize);
            ParagraphMarkRunProperties3.Append(ParaFontsize2);

            //Append the paragraph properties and justification and style properties
            p4paraprop.Append(TableJustification3);
            p4paraprop.Append(ParagraphMarkRunProperties3);


            //Create a run that stores the percentage
            Run p4run = new Run();

            //Create the run properties
            RunProperties p4runprop = new RunProperties();

            //Create the font size
            FontSize p4fontsize = new FontSize() { Val = "20" };
            FontSizeComplexScript p4fontsize2 = new FontSizeComplexScript() { Val = "16" };

            //Append the font size
            p4runprop.Append(p4fontsize);
            p4runprop.Append(p4fontsize2);

            //Create the text
            Text p4text = new Text();
            p4text.Text = LossPercent.ToString("#0.00%");

            //Append the propertied and the text
            p4run.Append(p4runprop);
            p4run.Append(p4text);



            //Append the paragraph properities and the run
            p4.Append(p4paraprop);
            p4.Append(p4run);


            //Append the Cell Properties and the paragraph
            CostCell2.Append(CostCell2Prop);
            CostCell2.Append(p4);



            //Append the Row
            tr.Append(fragIDCell);
            tr.Append(TypeCell);
            tr.Append(CostCell1);
            tr.Append(CostCell2);


            return tr;
        }
        #endregion
        #endregion
    }
}
