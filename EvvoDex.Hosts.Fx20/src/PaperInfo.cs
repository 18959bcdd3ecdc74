/*
 * Loads two paper lists from "wli" text files and merges them into one combined list: a system
 * list beside the executable and a user list in the user's application data folder. The
 * constructor loads both lists, then fills Papers by appending the system entries followed by the
 * user entries. Update repeats that merge after the user list changes. LoadPaperFile parses
 * SheetName/SheetSize line pairs into Paper objects through MakePaperObject, and SavePaperFile
 * writes the user list back in the same format. A file that exists but cannot be read is recorded
 * in _unreadable_path, so a later save skips it.
 */
using System;
using System.IO;
using System.Windows.Forms;
using EvvoDex.Core.Common;
using EvvoDex.Core.Papers;
using EvvoDex.Documents;
using Paper = EvvoDex.Core.Papers.Paper;
using PaperCollection = EvvoDex.Core.Papers.PaperCollection;

namespace EvvoDex.Hosts.Fx20
{
    public partial class PaperInfo : System.IDisposable
    {
        /// <summary>
        /// Null when SystemSheet.wli is absent, and it has no setter, so it keeps whatever the
        /// constructor loaded for the life of the object.
        /// </summary>
        private PaperCollection _system_papers = null;
        private PaperCollection _user_papers = null;
        /// <summary>
        /// Created once in the constructor and then refilled in place by Update, so a caller
        /// holding the Papers reference sees the rebuilt contents.
        /// </summary>
        private PaperCollection _papers = null;
        // 読み込めなかった用紙ファイル。保存で上書きしません。
        private string _unreadable_path = null;

        public virtual PaperCollection SystemPapers
        {
            get { return this._system_papers; }
        }

        public virtual PaperCollection UserPapers
        {
            get { return this._user_papers; }
            // Replacing the collection does not change Papers until Update is called.
            set 
            {
                if (value == null) throw new System.ArgumentNullException();

                if (value != this._user_papers)
                {
                    this._user_papers = value;
                }
            }
        }

        public virtual PaperCollection Papers
        {
            get { return this._papers; }
        }


        public PaperInfo()
        {
            // The fields are always null at this point in a constructor, so these checks never
            // clear anything.
            if( this._system_papers != null )
            {
                this._system_papers.Clear();
            }
            this._system_papers = this.LoadSystemPapersInfo();

            if( this._user_papers != null )
            {
                this._user_papers.Clear();
            }
            // A missing user file gives an empty collection; a missing system file leaves
            // SystemPapers null.
            this._user_papers = this.LoadUserPapersInfo();

            if( this._papers != null )
            {
                this._papers.Clear();
            }
            else
            {
                this._papers = new PaperCollection();
            }
            // Papers holds system papers first, then user papers, sharing the same Paper objects.
            this.GetAllPapersInfo(ref this._papers);
        }


        /// <summary>
        /// Empties only the merged list; the system and user collections and their Paper objects
        /// are left as they are.
        /// </summary>
        public void Dispose()
        {
            this._papers.Clear();
        }


        /// <summary>
        /// Rebuilds Papers after UserPapers has been replaced or edited.
        /// </summary>
        public void Update()
        {
            // Clearing first keeps Papers free of duplicate entries when Update is called more
            // than once.
            this._papers.Clear();

            this.GetAllPapersInfo(ref this._papers);
        }


        public void SaveUserPapers()
        {
            // The path must be built exactly as in LoadUserPapersInfo, because SavePaperFile
            // compares it as a plain string with _unreadable_path.
            string pathName = RegistryTool.GetUserAppDataPath();
            pathName += System.IO.Path.DirectorySeparatorChar;
            pathName += "UserSheet.wli";

            // Only user papers are written, and their group and company tags are not stored;
            // LoadUserPapersInfo restores those tags on the next load.
            this.SavePaperFile(pathName, this.UserPapers);
        }


        private PaperCollection LoadSystemPapersInfo()
        {
            string pathName = Application.StartupPath;
            pathName += Path.DirectorySeparatorChar;
            pathName += "SystemSheet.wli";

            // Unlike the user list, a null result is kept here, so SystemPapers can be null.
            PaperCollection collection = this.LoadPaperFile(
                pathName,
                "定形",
                "(定形)");

            return collection;
        }


        private PaperCollection LoadUserPapersInfo()
        {
            string pathName = RegistryTool.GetUserAppDataPath();
            pathName += Path.DirectorySeparatorChar;
            pathName += "UserSheet.wli";

            // User papers are tagged with the group "ユーザー" and "(任意)" as company name, to tell
            // them apart from system entries.
            PaperCollection collection = this.LoadPaperFile(pathName, "ユーザー", "(任意)");
            if (collection == null)
            {
                collection = new PaperCollection();
            }

            return collection;
        }


        /// <summary>
        /// Each call only appends, so the target must be emptied beforehand, as both the
        /// constructor and Update do.
        /// </summary>
        private void GetAllPapersInfo(ref PaperCollection papers)
        {
            if (this._system_papers != null)
            {
                foreach (Paper paper in this._system_papers)
                {
                    papers.Add(paper);
                }
            }

            if (this._user_papers != null)
            {
                foreach (Paper paper in this._user_papers)
                {
                    papers.Add(paper);
                }
            }
        }


        private PaperCollection LoadPaperFile(string pathName, string groupName, string companyName)
        {
            // Returns null only for a missing file; an unreadable file yields an empty collection,
            // and SavePaperFile leaves that file as it is.
            if (!File.Exists(pathName))
            {
                return null;
            }

            PaperCollection collection = new PaperCollection();
            string[] data = null;
            try
            {
                data = File.ReadAllLines(pathName);
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.GetType().FullName + "の例外が発生しました。");
                // Only the most recent failing path is kept, so a second unreadable file replaces
                // the first.
                this._unreadable_path = pathName;
            }
            if (data != null)
            {
                string paperName = string.Empty;
                string paperSize = string.Empty;
                int pos;

                foreach (string readStr in data)
                {
                    // An entry is a SheetName line followed by a SheetSize line of the form
                    // "width,height". A paper is added only when both values are non-empty, after
                    // which both are reset, so a size without a preceding name is skipped.
                    if (readStr.StartsWith("SheetName"))
                    {
                        pos = readStr.IndexOf("=");
                        // A key with no '=' after it leaves the previous value in place.
                        if (pos > 0)
                        {
                            // Example: "SheetName = A5 " gives "A5". A second SheetName line that
                            // comes before any SheetSize line replaces the waiting name.
                            paperName = readStr.Substring(pos + 1);
                            paperName = paperName.Trim();
                        }
                    }
                    else if (readStr.StartsWith("SheetSize"))
                    {
                        pos = readStr.IndexOf("=");
                        if (pos > 0)
                        {
                            paperSize = readStr.Substring(pos + 1);
                            paperSize = paperSize.Trim();

                            // Example: "SheetName=A5" followed by "SheetSize=148,210" adds A5 at
                            // 148 by 210. An empty SheetSize value keeps the name waiting for the
                            // next size line.
                            if (!string.IsNullOrEmpty(paperSize) && !string.IsNullOrEmpty(paperName))
                            {
                                Paper paper = this.MakePaperObject(paperName, paperSize, groupName, companyName);
                                collection.Add(paper);

                                paperName = string.Empty;
                                paperSize = string.Empty;
                            }
                        }
                    }
                }
            }

            return collection;
        }


        /// <summary>
        /// LoadPaperFile が読む形式で用紙一覧を書き出します（用紙ごとに SheetName= と SheetSize=幅,高さ（mm）の行）。
        /// </summary>
        private void SavePaperFile(string pathName, PaperCollection papers)
        {
            // 読み込めなかったファイルを上書きすると、そこにあった用紙が失われます。
            if (pathName == this._unreadable_path)
            {
                System.Console.WriteLine(pathName + "は読み込めなかったため、上書きしません。");
                return;
            }
            System.Collections.Generic.List<string> data = new System.Collections.Generic.List<string>();
            foreach (Paper paper in papers)
            {
                data.Add("SheetName=" + paper.ProductName);
                // Each dimension passes through UnitTypeConverter.ToValue with the paper's Unit so
                // the file holds millimetres, which matches the Unit that MakePaperObject sets
                // when the file is read back.
                data.Add("SheetSize=" + UnitTypeConverter.ToValue(UnitType.Millimeter, paper.Unit, paper.Width)
                    + "," + UnitTypeConverter.ToValue(UnitType.Millimeter, paper.Unit, paper.Height));
            }
            try
            {
                // WriteAllLines replaces the whole file. A failure is only written to the console,
                // so the caller gets no sign that nothing was saved.
                File.WriteAllLines(pathName, data.ToArray());
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine(e.GetType().FullName + "の例外が発生しました。");
            }
        }


        private Paper MakePaperObject(
            string paperName,
            string paperSize,
            string groupName,
            string companyName)
        {
            Paper paper = new Paper();

            paper.GroupName = groupName;
            paper.CompanyName = companyName;
            paper.ProductName = paperName;
            // The A4 size of 210 by 297 millimetres is the default, and it stays when the size
            // text has no comma.
            paper.Unit = UnitType.Millimeter;
            paper.Width = 210;
            paper.Height = 297;

            string[] vals;
            // Example: "100,148" gives 100 by 148, while "100" keeps 210 by 297. Any parts after
            // the second comma-separated value are ignored.
            vals = paperSize.Split(new char[] { ',' });
            if (vals.Length > 1)
            {
                paper.Width = Convert.ToDouble(vals[0].Trim());
                paper.Height = Convert.ToDouble(vals[1].Trim());
            }

            return paper;
        }
    }
}
