/*
 * Carries editor settings as plain strings between the code that fills them and the code that
 * reads them. Each of the seventeen private fields has exactly one get method that returns it and
 * one set method that overwrites it. No value is validated, converted, defaulted or derived from
 * another, so any field reads as null until its setter runs, and calls may come in any order.
 */
namespace CyteVex
{
    using System.Runtime.CompilerServices;

    public class EditBean
    {
        /// <summary>
        /// Some field names differ only by case or prefix, such as sstylecss and sStyleID, so each
        /// getter and setter is tied to its field by exact spelling.
        /// </summary>
        private string sstylecss;
        private string sContentID;
        private string sVersion;
        private string sReleaseDate;
        private string sStyleName;
        private string sStyleDir;
        /// <summary>
        /// sStyleUploadDir and StyleUploadDir further down are two separate fields: a value stored
        /// through setSStyleUploadDir is not returned by getStyleUploadDir, nor the reverse.
        /// </summary>
        private string sStyleUploadDir;
        private string sInitMode;
        private string sDetectFromWord;
        private string sBaseUrl;
        private string sAutoRemote;
        /// <summary>
        /// sToolBar is held apart from toolbar and toolbar2, so setting one leaves the other two
        /// unchanged.
        /// </summary>
        private string sToolBar;
        private string sStyleID;
        private string StyleUploadDir;
        /// <summary>
        /// nStateFlag is kept as a string, so no number is parsed or range-checked here.
        /// </summary>
        private string nStateFlag;
        private string toolbar;
        private string toolbar2;

        public string getNStateFlag()
        {
            return this.nStateFlag;
        }

        public string getSAutoRemote()
        {
            return this.sAutoRemote;
        }

        public string getSBaseUrl()
        {
            return this.sBaseUrl;
        }

        public string getSContentID()
        {
            return this.sContentID;
        }

        public string getSDetectFromWord()
        {
            return this.sDetectFromWord;
        }

        public string getSInitMode()
        {
            return this.sInitMode;
        }

        public string getSReleaseDate()
        {
            return this.sReleaseDate;
        }

        public string getSStyleDir()
        {
            return this.sStyleDir;
        }

        public string getSstylecss()
        {
            return this.sstylecss;
        }

        public string getSStyleID()
        {
            return this.sStyleID;
        }

        public string getSStyleName()
        {
            return this.sStyleName;
        }

        public string getSStyleUploadDir()
        {
            return this.sStyleUploadDir;
        }

        public string getSToolBar()
        {
            return this.sToolBar;
        }

        public string getStyleUploadDir()
        {
            return this.StyleUploadDir;
        }

        public string getSVersion()
        {
            return this.sVersion;
        }

        public string getToolbar()
        {
            return this.toolbar;
        }

        public string getToolbar2()
        {
            return this.toolbar2;
        }

        /// <summary>
        /// Each setter's parameter has the same name as its field, so the this. qualifier is what
        /// targets the field; dropping it would make the assignment write the parameter to itself
        /// and leave the field unchanged.
        /// </summary>
        public void setNStateFlag(string nStateFlag)
        {
            this.nStateFlag = nStateFlag;
        }

        public void setSAutoRemote(string sAutoRemote)
        {
            this.sAutoRemote = sAutoRemote;
        }

        public void setSBaseUrl(string sBaseUrl)
        {
            this.sBaseUrl = sBaseUrl;
        }

        public void setSContentID(string sContentID)
        {
            this.sContentID = sContentID;
        }

        public void setSDetectFromWord(string sDetectFromWord)
        {
            this.sDetectFromWord = sDetectFromWord;
        }

        public void setSInitMode(string sInitMode)
        {
            this.sInitMode = sInitMode;
        }

        public void setSReleaseDate(string sReleaseDate)
        {
            this.sReleaseDate = sReleaseDate;
        }

        public void setSStyleDir(string sStyleDir)
        {
            this.sStyleDir = sStyleDir;
        }

        public void setSstylecss(string sstylecss)
        {
            this.sstylecss = sstylecss;
        }

        public void setSStyleID(string sStyleID)
        {
            this.sStyleID = sStyleID;
        }

        public void setSStyleName(string sStyleName)
        {
            this.sStyleName = sStyleName;
        }

        public void setSStyleUploadDir(string sStyleUploadDir)
        {
            this.sStyleUploadDir = sStyleUploadDir;
        }

        public void setSToolBar(string sToolBar)
        {
            this.sToolBar = sToolBar;
        }

        public void setStyleUploadDir(string StyleUploadDir)
        {
            this.StyleUploadDir = StyleUploadDir;
        }

        public void setSVersion(string sVersion)
        {
            this.sVersion = sVersion;
        }

        public void setToolbar(string toolbar)
        {
            this.toolbar = toolbar;
        }

        /// <summary>
        /// Like every setter, stores the argument as given, including empty or null, and replaces
        /// the earlier value without touching any other field.
        /// </summary>
        public void setToolbar2(string toolbar2)
        {
            this.toolbar2 = toolbar2;
        }
    }
}
