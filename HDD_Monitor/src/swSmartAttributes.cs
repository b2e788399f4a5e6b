/*
 * Serializable container holding a list of swAttribute entries, written as an XML root with an
 * empty namespace.
 */
using System.Windows.Forms;
using System;
using System.Management;
using System.Xml.Serialization;
using Microsoft.Win32;
using System.Resources;
using System.Collections.Generic;
using System.Drawing.Design;

namespace HDD_Monitor {
    [Serializable]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class swSmartAttributes {
        public List<swAttribute> mAttributes = new List<swAttribute>();

        public swSmartAttributes() {
        }
    }
}
