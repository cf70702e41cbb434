/*
 * Event data carrying a template path, set in the constructor and read-only afterwards.
 */
using System;

namespace LandeVio.UI.Core
{
    public sealed class PreviewTemplateEventArgs : EventArgs
    {
        public PreviewTemplateEventArgs(string path)
        {
            this.TemplatePath = path;
        }

        public string TemplatePath { get; private set; }
    }
}
