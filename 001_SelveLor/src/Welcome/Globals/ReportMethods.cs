/*
 * Edits a report definition file at ReportPath in place, rebuilding table (Tablix) columns, header
 * and value rows, column widths, image sizes and row and header heights. SetColumns,
 * setColumnsWidth and getTablixInfo treat the file as text: they trim each line and match the
 * start of each tag, so they rely on each tag sitting on its own line. setImagesSize, setRowHeight
 * and setHeaderHeight load the file as an XmlDocument and search it with FindNode. getTablixInfo
 * fills the cached total width, column count, unit and field-to-cell map that TablixWidth,
 * ColumnsCount and setColumnsWidth read. SetColumns calls it again after writing so those values
 * match the new layout.
 */
namespace SelveLor.Welcome.Globals
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;

    internal class ReportMethods
    {
        /// <summary>
        /// Sum of the column widths read by getTablixInfo, in widthUnit. A backing value of -1
        /// means the file has not been parsed yet, so the first get parses it.
        /// </summary>
        public double TablixWidth
        {
            get
            {
                if (_TablixWidth == -1)
                    this.getTablixInfo();
                return _TablixWidth;
            }
        }

        /// <summary>
        /// Number of Width entries counted inside matching tables, held as a double and parsed on
        /// first read in the same way as TablixWidth.
        /// </summary>
        public double ColumnsCount
        {
            get
            {
                if (_ColumnsCount == -1)
                    this.getTablixInfo();
                return _ColumnsCount;
            }
        }

        public string ReportPath { get; set; }
        /// <summary>
        /// Unit suffix for widths. Each width line that getTablixInfo parses replaces it with the
        /// two characters before &lt;/Width&gt;, and new widths are written with it.
        /// </summary>
        string widthUnit = "cm";
        double _TablixWidth = -1;
        double _ColumnsCount = -1;
        /// <summary>
        /// Maps a field name from a =Fields!X.Value cell to the zero-based position of its cell
        /// within its row. If a name appears more than once, its first position is kept.
        /// </summary>
        Dictionary<string, int> colName_colIdx = new Dictionary<string, int>();

        /// <summary>
        /// Cell numbers that addCellInfo has already given textboxes. It is never cleared, so name
        /// suffixes keep growing across calls on one instance.
        /// </summary>
        List<string> names = new List<string>();
        /// <summary>
        /// True until SetColumns passes the end of the first matching table. It is never set back,
        /// so later calls on the same instance treat every table as not the first.
        /// </summary>
        bool first = true;
        /// <summary>
        /// Line prefix that marks the start of a table. It stays empty until SetColumns sets it,
        /// and an empty prefix matches every line.
        /// </summary>
        string TablexName = "";
        public ReportMethods(string _ReportPath)
        {
            ReportPath = _ReportPath;
        }

        /// <summary>
        /// Scans the file line by line and rebuilds the width sum, the column count and the field
        /// map. Widths are read from the line that follows each &lt;TablixColumn&gt; line.
        /// </summary>
        private void getTablixInfo()
        {
            int tablixNum = 0;
            colName_colIdx.Clear();
            string[] lines = File.ReadAllLines(ReportPath);
            bool nextLine = false;
            double sumWidth = 0;
            int count = 0;
            int idx = -1;
            bool inTablix = false;
            foreach (var item in lines)
            {
                var _line = item.Trim();
                // Once TablexName is set, only a table whose opening line starts with it turns
                // counting on. The </Tablix> check below turns counting off again.
                if (_line.StartsWith(TablexName))
                {
                    inTablix = true;
                    tablixNum++;
                }

                if (nextLine)
                {
                    double width;
                    // Cuts the number out of a line such as <Width>2.5cm</Width>. There are 7
                    // characters of <Width> in front and 8 of </Width> plus a 2-character unit
                    // behind, so a line of length 20 gives Substring(7, 3) = "2.5". A failed parse
                    // leaves width at 0.
                    double.TryParse(_line.Substring(7, (_line.Count() - 7 - 10)), out width);
                    // The unit is read for every table, whether it matches or not.
                    widthUnit = _line.Substring(_line.Count() - "</Width>".Count() - 2, 2);
                    if(inTablix)
                    {
                        count++;
                        sumWidth += width;
                    }
                    nextLine = false;
                }
                else if (_line.StartsWith("<TablixColumn>"))
                    nextLine = true;

                // idx is the zero-based cell position within the current row: each cell opening
                // advances it and each row end resets it to -1, so fields outside rows are
                // ignored.
                if (_line.StartsWith("<TablixCell>"))
                    idx++;

                if (_line.StartsWith("</TablixRow>"))
                    idx = -1;

                if (idx >= 0 && _line.StartsWith("<Value>=Fields!"))
                {
                    // Removes =Fields! from the front and .Value</Value> from the end, so
                    // <Value>=Fields!C3.Value</Value> yields C3.
                    string name = _line.Substring("<Value>=Fields!".Length, _line.Length - "<Value>=Fields!".Length - ".Value</Value>".Length);
                    if (!colName_colIdx.ContainsKey(name))
                        colName_colIdx.Add(name, idx);
                }

                if (_line.StartsWith("</Tablix>"))
                {
                    inTablix = false;
                }
            }
            _TablixWidth = sumWidth;
            _ColumnsCount = count;
        }

        /// <summary>
        /// Appends the lines of one textbox cell to newLines, indented by spaces, with colName as
        /// its value. Header cells get black text and a WhiteSmoke background; value cells get
        /// right-to-left direction. The textbox name is C{CVal}_ followed by name or val, plus a
        /// suffix counting earlier uses of CVal. In SetColumns, the header call for cell 3 gives
        /// C3_name and the value call after it gives C3_val1.
        /// </summary>
        private void addCellInfo(ref List<string> newLines, int CVal, string colName, bool header = true, string spaces = "")
        {
            string name = "name";
            string val = "val";

            if (names.Contains(CVal.ToString()))
            {
                name += names.Count(it => it == CVal.ToString()).ToString();
                val += names.Count(it => it == CVal.ToString()).ToString();
            }
            names.Add(CVal.ToString());

            newLines.Add(spaces + "\t\t\t<TablixCell>");
            newLines.Add(spaces + "\t\t\t\t<CellContents>");
            newLines.Add(spaces + string.Format("\t\t\t\t\t<Textbox Name='C{0}_{1}'>", CVal, header ? name : val));
            newLines.Add(spaces + "\t\t\t\t\t\t<CanGrow>true</CanGrow>");
            newLines.Add(spaces + "\t\t\t\t\t\t<KeepTogether>true</KeepTogether>");
            newLines.Add(spaces + "\t\t\t\t\t\t<Paragraphs>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t<Paragraph>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t\t<TextRuns>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t\t<TextRun>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t\t\t" + string.Format("<Value>{0}</Value>", colName));
            newLines.Add(spaces + "\t\t\t\t\t\t\t\t\t<Style>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t\t\t\t<FontFamily>=Parameters!P_FontName.Value</FontFamily>");
            if (header)
                newLines.Add(spaces + "\t\t\t\t\t\t\t\t\t\t<Color>#000000</Color>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t\t\t</Style>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t\t</TextRun>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t\t</TextRuns>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t\t<Style>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t\t\t<TextAlign>Center</TextAlign>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t\t</Style>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t</Paragraph>");
            newLines.Add(spaces + "\t\t\t\t\t\t</Paragraphs>");
            newLines.Add(spaces + string.Format("\t\t\t\t\t\t<rd:DefaultName>C{0}_{1}</rd:DefaultName>", CVal, header ? name : val));
            newLines.Add(spaces + "\t\t\t\t\t\t<Style>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t<Border>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t\t<Color>LightGrey</Color>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t\t<Style>Solid</Style>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t</Border>");
            if (header)
                newLines.Add(spaces + "\t\t\t\t\t\t\t<BackgroundColor>WhiteSmoke</BackgroundColor>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t<PaddingLeft>2pt</PaddingLeft>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t<PaddingRight>2pt</PaddingRight>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t<PaddingTop>2pt</PaddingTop>");
            newLines.Add(spaces + "\t\t\t\t\t\t\t<PaddingBottom>2pt</PaddingBottom>");
            if (!header)
                newLines.Add(spaces + "\t\t\t\t\t\t\t<Direction>RTL</Direction>");
            newLines.Add(spaces + "\t\t\t\t\t\t</Style>");
            newLines.Add(spaces + "\t\t\t\t\t</Textbox>");
            newLines.Add(spaces + "\t\t\t\t</CellContents>");
            newLines.Add(spaces + "\t\t\t</TablixCell>");

        }

        /// <summary>
        /// Replaces the columns, rows and column members of matching tables using flat triples of
        /// header text, field name and width weight. items serves the first matching table and
        /// items1, if given, serves every later one. Each field name must be one character followed
        /// by an integer, because those digits become the textbox number. The weights are scaled so
        /// the new columns fill the current table width.
        /// </summary>
        public void SetColumns(object[] items, object[] items1 = null, string TablexName = "")
        {
            // The prefix includes the opening quote of the Name attribute, so "Main" matches
            // Name="Main" and also any name that begins with Main.
            if (TablexName != "")
            {
                this.TablexName = "<Tablix Name=\"" + TablexName;
                TablexName = this.TablexName;
            }
            else
            {
                this.TablexName = "<Tablix Name=\"";
                TablexName = this.TablexName;
            }
            string[] lines = File.ReadAllLines(ReportPath);
            List<string> newLines = new List<string>();
            string endOfColumn = "";

            List<object> finalList = new List<object>();
            // Reverses the order of the triples while keeping each triple intact: [a,b,c,d,e,f]
            // becomes [d,e,f,a,b,c]. If the count is not a multiple of three, the leftover items
            // at the front are dropped.
            for (int i = items.Count() - 3; i >= 0; i -= 3)
            {
                finalList.Add(items[i]);
                finalList.Add(items[i + 1]);
                finalList.Add(items[i + 2]);
            }
            items = finalList.ToArray();


            List<object> finalList1 = new List<object>();
            if (items1 != null)
            {
                for (int i = items1.Count() - 3; i >= 0; i -= 3)
                {
                    finalList1.Add(items1[i]);
                    finalList1.Add(items1[i + 1]);
                    finalList1.Add(items1[i + 2]);
                }
                items1 = finalList1.ToArray();
            }

            double sumWidths = 0;
            for (int i = 2; i < items.Count(); i += 3)
                sumWidths += Convert.ToDouble(items[i]);

            // Reading TablixWidth parses the file on first use, with the prefix just set. For
            // example, a 10 cm table with weights 1, 1 and 2 gives a ratio of 2.5 and columns of
            // 2.5, 2.5 and 5 cm.
            double RatioWidths = (TablixWidth / sumWidths);

            object[] CurrItems = items;
            bool inTablix = false;
            foreach (var item in lines)
            {
                // Switches to the second list once the first matching table has ended.
                if (!first && items1 != null )
                    CurrItems = items1;

                var _line = item.Trim();

                if (_line.StartsWith(this.TablexName))
                    inTablix = true;

                // While endOfColumn is set, old lines are dropped up to its closing tag, which a
                // branch below copies.
                if (endOfColumn != "" && _line != endOfColumn)
                {
                    continue;
                }

                if (inTablix && _line.Equals("<TablixColumns>"))
                {
                    // With no second list, any table after the first is copied as it is.
                    if (!first && items1 == null)
                    {
                        newLines.Add(item);
                        continue;
                    }

                    newLines.Add(item);
                    endOfColumn = "</TablixColumns>";
                    for (int i = 0; i < CurrItems.Count(); i += 3)
                    {
                        double width = Convert.ToDouble(CurrItems[i + 2]) * RatioWidths;
                        // The indentation is the part of the raw line that trimming removed,
                        // measured by the difference in length.
                        string line = item.Substring(0, (item.Count() - _line.Count()));

                        line += "\t<TablixColumn>";
                        newLines.Add(line);

                        line = item.Substring(0, (item.Count() - _line.Count()));
                        // The width is rounded to five decimals and written with the unit that
                        // getTablixInfo last read.
                        line += string.Format("\t\t<Width>{0}{1}</Width>", Math.Round(width, 5), widthUnit);
                        newLines.Add(line);

                        line = item.Substring(0, (item.Count() - _line.Count()));
                        line += "\t</TablixColumn>";
                        newLines.Add(line);
                    }

                }
                else if (inTablix && _line.StartsWith("<TablixRows>"))
                {
                    if (!first && items1 == null)
                    {
                        newLines.Add(item);
                        continue;
                    }

                    endOfColumn = "</TablixRows>";
                    newLines.Add(item);

                    // Builds two rows. The header row holds each triple's text, and the value row
                    // binds each field as =Fields!name.Value; both rows take the cell number from
                    // the field name.
                    string line = item.Substring(0, (item.Count() - _line.Count()));
                    newLines.Add(line + "\t<TablixRow>");
                    newLines.Add(line + "\t\t<Height>0.27559in</Height>");
                    newLines.Add(line + "\t\t<TablixCells>");
                    for (int i = 0; i < CurrItems.Count(); i += 3)
                    {
                        string rowName = CurrItems[i] as string;
                        int cval = int.Parse((CurrItems[i + 1] as string).Substring(1));
                        addCellInfo(ref newLines, cval, rowName, true, line);
                    }
                    newLines.Add(line + "\t\t</TablixCells>");
                    newLines.Add(line + "\t</TablixRow>");


                    newLines.Add(line + "\t<TablixRow>");
                    newLines.Add(line + "\t\t<Height>0.27559in</Height>");
                    newLines.Add(line + "\t\t<TablixCells>");
                    for (int i = 0; i < CurrItems.Count(); i += 3)
                    {
                        string rowName = string.Format("=Fields!{0}.Value", CurrItems[i + 1]);
                        int cval = int.Parse((CurrItems[i + 1] as string).Substring(1));
                        addCellInfo(ref newLines, cval, rowName, false, line);
                    }
                    newLines.Add(line + "\t\t</TablixCells>");
                    newLines.Add(line + "\t</TablixRow>");
                }
                else if (inTablix && _line.StartsWith("<TablixColumnHierarchy>"))
                {
                    if (!first && items1 == null)
                    {
                        newLines.Add(item);
                        continue;
                    }

                    endOfColumn = "</TablixColumnHierarchy>";
                    newLines.Add(item);

                    string line = item.Substring(0, (item.Count() - _line.Count()));
                    newLines.Add(line + "\t<TablixMembers>");
                    // One empty member per column keeps the hierarchy count equal to the number of
                    // columns and cells written above.
                    for (int i = 0; i < CurrItems.Count(); i += 3)
                        newLines.Add(line + "\t\t<TablixMember />");
                    newLines.Add(line + "\t</TablixMembers>");
                }
                else if (_line == endOfColumn)
                {
                    newLines.Add(item);
                    endOfColumn = "";
                }
                else
                    newLines.Add(item);

                // Runs after the branches, so the closing tag line has already been copied when
                // the table is marked finished.
                if (_line.StartsWith("</Tablix>"))
                {
                    inTablix = false;
                    first = false;
                }
            }
            // Any write error is ignored. getTablixInfo then re-reads whatever the file holds to
            // refresh the width, count and field map.
            try
            {
                File.WriteAllLines(ReportPath, newLines.ToArray());
            }
            catch (Exception ) { }
            getTablixInfo();
        }

        /// <summary>
        /// Takes pairs of field name and width. A width containing cm is absolute; any other width
        /// is a weight that shares the width left over after the absolute ones. For example, a 12
        /// cm table with ("C1", "2cm", "C2", 1, "C3", 4) leaves 10 cm for weights totalling 5, so
        /// C2 gets 2 and C3 gets 8.
        /// </summary>
        public void setColumnsWidth(params object[] items)
        {
            // Integer division of the item count gives the number of pairs. Reading ColumnsCount
            // also fills colName_colIdx if the file has not been parsed yet.
            if (items.Count() / 2 > ColumnsCount)
                throw new Exception("Columns count can't be greater than the number of columns in the report");
            double totalRatio = 0;
            double totalcm = 0;

            for (int i = 1; i < items.Count(); i += 2)
            {
                if (items[i].ToString().Contains("cm"))
                    totalcm += Convert.ToDouble(items[i].ToString().Replace("cm", "").Trim());
                else
                    totalRatio += Convert.ToDouble(items[i]);
            }

            double ratio = (TablixWidth - totalcm) / totalRatio;

            Dictionary<int, double> column_width = new Dictionary<int, double>();
            for (int i = 0; i < items.Count(); i += 2)
            {
                string item = Convert.ToString(items[i]);
                string width_cm = items[i + 1].ToString();
                double width;
                if (width_cm.Contains("cm"))
                {
                    width_cm = width_cm.Replace("cm", "").Trim();
                    width = Convert.ToDouble(width_cm);
                }
                else
                {
                    width = Convert.ToDouble(width_cm);
                    width *= ratio;
                }

                // Field names are turned into cell positions through the map built by
                // getTablixInfo. Two names with the same position make Add throw.
                if (!colName_colIdx.ContainsKey(item))
                    throw new Exception(string.Format("Column {0} not found in the report", item));

                column_width.Add(colName_colIdx[item], width);
            }

            string[] lines = File.ReadAllLines(ReportPath);
            List<string> newlines = new List<string>();

            bool nextLine = false;
            int colNum = 0;
            // Rewrites the Width line after every <TablixColumn> line in file order, so colNum
            // keeps counting across all tables. A position with no entry gets width 0.
            foreach (var item in lines)
            {
                var _line = item.Trim();
                if (nextLine)
                {
                    nextLine = false;
                    string line = item.Substring(0, (item.Count() - _line.Count()));

                    double width = column_width.ContainsKey(colNum) ? column_width[colNum] : 0;

                    // Absolute and weighted widths are both written with widthUnit, whatever unit
                    // was given in the input.
                    line += string.Format("<Width>{0}{1}</Width>", Math.Round(width, 5), widthUnit);
                    newlines.Add(line);

                    colNum++;
                }
                else
                {
                    if (_line.StartsWith("<TablixColumn>"))
                        nextLine = true;
                    newlines.Add(item);
                }
            }
            try
            {
                // The cached width and field map are not re-read after this write.
                File.WriteAllLines(ReportPath, newlines.ToArray());
            }
            catch (Exception ) { }
        }

        /// <summary>
        /// For each key, finds the first element with that name in document order and sets its
        /// Width and Height children to the first and second strings of the value. That element
        /// must have Height as its first child; otherwise FindNode returns null and reading
        /// ParentNode throws.
        /// </summary>
        public void setImagesSize(Dictionary<string, string[]> ImagesDim)
        {
            StringBuilder sb = new StringBuilder();

            XmlWriterSettings settings = new XmlWriterSettings
            {
                CheckCharacters = true,
                CloseOutput = true,
                Encoding = Encoding.UTF8,
                Indent = true,
                IndentChars = "\t",
                NewLineChars = "\r\n",
                NewLineHandling = NewLineHandling.Replace,
                NewLineOnAttributes = false,
                OmitXmlDeclaration = false
            };

            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external references in the file are not fetched while loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(ReportPath);
            int count = 1;
            foreach (var item in ImagesDim)
            {
                // Count restarts for each image, so each key finds its own first element.
                count = 1;
                XmlNode node = FindNode(item.Key, xmlDoc.DocumentElement.ChildNodes, ref count);

                // FindNode gives the element's Height child, so the sizes are read off its parent.
                foreach (var cc in node.ParentNode.ChildNodes)
                {
                    var childElem = cc as XmlNode;
                    if (childElem.Name.Equals("Width"))
                    {
                        childElem.InnerText = item.Value[0];
                    }
                    else if (childElem.Name.Equals("Height"))
                    {
                        childElem.InnerText = item.Value[1];
                    }
                }

            }

            xmlDoc.Save(ReportPath);
        }

        /// <summary>
        /// Depth-first search in document order that adds one to count at each element named name.
        /// It returns that element's first child only when count reaches 2 and the child is named
        /// Height. The caller's starting count picks the match: 1 targets the first such element
        /// and 0 the second. Because count only rises, a target without a leading Height child
        /// makes the search return null.
        /// </summary>
        private XmlNode FindNode(string name, XmlNodeList listNodes, ref int count)
        {
            XmlNode node = null;
            foreach (XmlNode item in listNodes)
            {
                if (item.Name.Equals(name))
                {
                    count++;
                    if (count == 2 && item.ChildNodes.Count > 0)
                        if (item.ChildNodes[0].Name == "Height")
                            return item.ChildNodes[0];
                }

                // Recurses into the children of every node, matching or not, so nested elements
                // are counted before later siblings.
                node = FindNode(name, item.ChildNodes, ref count);
                if (node != null)
                    return node;
            }
            return node;
        }


        /// <summary>
        /// Starting the count at 0 targets the second TablixRow in the document, across all tables;
        /// in rows written by SetColumns, that is the value row. The cm suffix is always appended.
        /// If that row does not start with Height, nothing is set but the file is still saved.
        /// </summary>
        public void setRowHeight(string height)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(ReportPath);

            string name = "TablixRow";
            int count = 0;
            var node = FindNode(name, xmlDoc.DocumentElement.ChildNodes, ref count);
            if (node  != null)
                node.InnerText = height + "cm";

            xmlDoc.Save(ReportPath);
        }

        public void setHeaderHeight(string height)
        {
            // Adds cm unless the text already contains it, so "1.5" becomes "1.5cm".
            if (!height.Contains("cm"))
                height += "cm";

            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(ReportPath);

            string name = "PageHeader";
            // A count of 1 targets the first PageHeader, which must have Height as its first child
            // to be changed.
            int count = 1;
            var node = FindNode(name, xmlDoc.DocumentElement.ChildNodes, ref count);
            if (node != null)
                node.InnerText = height;

            xmlDoc.Save(ReportPath);
        }

    }
}
