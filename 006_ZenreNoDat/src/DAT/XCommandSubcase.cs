/*
 * Holds one analysis subcase from the case control section: its number plus optional title,
 * subtitle, label, SPC and LOAD commands. A subcase can take any missing command from another
 * subcase through CopyFrom. Its display name joins whichever parts are present, and a suffix on
 * any of the text parts marks it as a geometry export case.
 */
using System;
using System.Globalization;

namespace ZenreNo.Dat.DAT
{
    /// <summary>
    /// Contains output options and sets up subcase output, case controls etc.
    /// </summary>
    class XCommandSubcase
    {
        /// <summary>
        /// Splitting on spaces and '=' lets both 'SUBCASE 2' and 'SUBCASE = 2' yield exactly two
        /// tokens.
        /// </summary>
        private static String[] splitter = { " ", "=" };

        /// <summary>
        /// -1 marks a subcase with no number, such as the root block; Id still returns it as text,
        /// giving '-1'.
        /// </summary>
        private int _n;
        public String Id { get { return _n.ToString(); } }

        /// <summary>
        /// Joins the four-digit zero-padded number, title, subtitle and label with single spaces
        /// and leaves out absent parts. Example: number 3, title 'BRACKET', no subtitle and label
        /// 'L1' give '0003 BRACKET L1'. Without a number the name starts at the title.
        /// </summary>
        public String Name
        {
            get
            {
                String name = "";

                if (_n != -1)
                {
                    name = _n.ToString().PadLeft(4, '0');
                }

                if (_title != null && _title.Title != null)
                {
                    if (name != "")
                    {
                        name += " ";
                    }
                    name += _title.Title;
                }

                if (_subtitle != null && _subtitle.Subtitle != null)
                {
                    if (name != "")
                    {
                        name += " ";
                    }
                    name += _subtitle.Subtitle;
                }

                if (_label != null && _label.Label != null)
                {
                    if (name != "")
                    {
                        name += " ";
                    }
                    name += _label.Label;
                }

                return name;
            }
        }

        public XCommandTitle Title { get => _title; set => _title = value; }
        public XCommandSubtitle Subtitle { get => _subtitle; set => _subtitle = value; }
        public XCommandLabel Label { get => _label; set => _label = value; }
        public XCommandSpc Spc { get => _spc; set => _spc = value; }
        public XCommandLoad Load { get => _load; set => _load = value; }

        private XCommandTitle _title;
        private XCommandSubtitle _subtitle;
        private XCommandLabel _label;
        private XCommandSpc _spc;
        private XCommandLoad _load;

        public XCommandSubcase()
        {
            _n = -1;
        }

        /// <summary>
        /// A null line gives number 0. A line that does not split into exactly two tokens is logged
        /// and also leaves the number at 0, the field's default. A non-numeric second token makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public XCommandSubcase(String line)
        {
            if (line == null)
            {
                _n = 0;
                return;
            }

            String[] bits = line.Split(splitter, StringSplitOptions.RemoveEmptyEntries);
            if (bits.Length != 2)
            {
                ImpLog.AddErrorEx("The case control line: '" + line + "' is not properly formatted.");
                return;
            }
            _n = System.Convert.ToInt32(bits[1], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Copies missing data from subcase.
        /// </summary>
        /// <param name="subcase">Subcase.</param>
        public void CopyFrom(XCommandSubcase subcase)
        {
            // Only empty slots are filled, so values already set here win. Command objects are
            // cloned, so this copy gives the two subcases no shared instances.
            if (_n == -1 && subcase._n != -1)
            {
                _n = subcase._n;
            }
            if (_title == null && subcase._title != null)
            {
                _title = subcase._title.Clone();
            }
            if (_subtitle == null && subcase._subtitle != null)
            {
                _subtitle = subcase._subtitle.Clone();
            }
            if (_label == null && subcase._label != null)
            {
                _label = subcase._label.Clone();
            }
            if (_spc == null && subcase._spc != null)
            {
                _spc = subcase._spc.Clone();
            }
            if (_load == null && subcase._load != null)
            {
                _load = subcase._load.Clone();
            }
        }

        /// <summary>
        /// We do not expect the normal edtitor exported files to contain the modifed title, subtitle and the label data. PTImporter does modify how the export label, title and subtitle look like.
        /// </summary>
        /// <returns>True when the subcase seems to be a PT geometry export case</returns>
        public bool IsGeometryExportCase()
        {
            // Any one of the three texts ending with _EXPGEO is enough, and the suffix match is
            // case-sensitive.
            bool partTitle = (Title != null && Title.Title != null && Title.Title.EndsWith("_EXPGEO"));
            bool partSubTitle = (Subtitle != null && Subtitle.Subtitle != null && Subtitle.Subtitle.EndsWith("_EXPGEO"));
            bool partLabel = (Label != null && Label.Label != null && Label.Label.EndsWith("_EXPGEO"));

            return (partTitle || partSubTitle || partLabel);
        }
    }
}
