/*
 * Stores upload limits as ten independent strings: an extension list and a size for each of five
 * kinds, namely file, flash, image, media and remote. Each getter returns its field as last set,
 * and each setter overwrites it with no parsing or checking. A value that was never set therefore
 * reads back as null.
 */
namespace CyteVex
{
    /// <summary>
    /// Holds the upload settings (allowed file extensions and sizes) read by UploadWebHelper, as
    /// separate string fields with plain get/set pairs, like EditBean.
    /// </summary>
    public class UploadBean
    {
        /// <summary>
        /// Values are kept as raw text. Turning a size into a number, or splitting an extension
        /// list into entries, is left to whoever reads them.
        /// </summary>
        private string sfileext;
        private string sfilesize;
        private string sflashext;
        private string sflashsize;
        private string simageext;
        private string simagesize;
        private string smediaext;
        private string smediasize;
        private string sremoteext;
        private string sremotesize;

        /// <summary>
        /// Getters follow the field order above. Each is a plain read with no default, so callers
        /// must handle null.
        /// </summary>
        public string getSfileext()
        {
            return this.sfileext;
        }

        public string getSfilesize()
        {
            return this.sfilesize;
        }

        public string getSflashext()
        {
            return this.sflashext;
        }

        public string getSflashsize()
        {
            return this.sflashsize;
        }

        public string getSimageext()
        {
            return this.simageext;
        }

        public string getSimagesize()
        {
            return this.simagesize;
        }

        public string getSmediaext()
        {
            return this.smediaext;
        }

        public string getSmediasize()
        {
            return this.smediasize;
        }

        public string getSremoteext()
        {
            return this.sremoteext;
        }

        public string getSremotesize()
        {
            return this.sremotesize;
        }

        /// <summary>
        /// Setters accept any string, including null or empty, and a later call replaces the
        /// earlier value.
        /// </summary>
        public void setSfileext(string sfileext)
        {
            this.sfileext = sfileext;
        }

        public void setSfilesize(string sfilesize)
        {
            this.sfilesize = sfilesize;
        }

        public void setSflashext(string sflashext)
        {
            this.sflashext = sflashext;
        }

        public void setSflashsize(string sflashsize)
        {
            this.sflashsize = sflashsize;
        }

        public void setSimageext(string simageext)
        {
            this.simageext = simageext;
        }

        public void setSimagesize(string simagesize)
        {
            this.simagesize = simagesize;
        }

        public void setSmediaext(string smediaext)
        {
            this.smediaext = smediaext;
        }

        public void setSmediasize(string smediasize)
        {
            this.smediasize = smediasize;
        }

        public void setSremoteext(string sremoteext)
        {
            this.sremoteext = sremoteext;
        }

        public void setSremotesize(string sremotesize)
        {
            this.sremotesize = sremotesize;
        }
    }
}
