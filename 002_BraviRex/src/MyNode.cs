/*
 * Tree node that carries four extra text values, Size, FS, Start and Label, each starting as an
 * empty string, and that refuses an empty caption.
 */
using System;
using System.Drawing;
using _explorer.Tree;

namespace BraviRex
{
    /// <summary>
    /// Предоставление возможности изменения заголовка дерева
    /// </summary>
    public class MyNode: Node
    {
        private string _size = "";
        private string _fs = "";
        private string _start = "";
        private string _label = "";

        public MyNode(string text)
            : base(text)
        {
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                // Both null and an empty string throw ArgumentNullException, so a caller renaming
                // a node must supply a non-empty caption.
                if (String.IsNullOrEmpty(value))
                    throw new ArgumentNullException();
                base.Text = value;
            }
        }
        public string Size
        {
            get { return _size; }
            set { _size = value; }
        }
        public string FS
        {
            get { return _fs; }
            set { _fs = value; }
        }
        public string Start
        {
            get { return _start; }
            set { _start = value; }
        }
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }
    }
}
