/*
 * Stores print settings given to the constructor as read-only values, raising a negative set count
 * to zero and starting a publicly settable sequence counter at one.
 */
namespace LandeVio.UI.Printing {
    public sealed class PrintAutomationContext {
        public PrintAutomationContext(int sets, int copies, bool prompt, bool pause, string name, string printer) {
            this.Sets = sets;
            this.Copies = copies;
            this.Prompt = prompt;
            this.Pause = pause;
            this.Name = name;
            this.Printer = printer;
            // A set count of -3 becomes 0; Copies gets no such check.
            if (this.Sets < 0) {
                this.Sets = 0;
            }

            this.SequenceCount = 1;
        }

        public int Sets { get; private set; }

        public int Copies { get; private set; }

        public bool Prompt { get; private set; }

        public bool Pause { get; private set; }

        public string Name { get; private set; }

        public string Printer { get; private set; }

        /// <summary>
        /// Callers can change this after construction.
        /// </summary>
        public int SequenceCount { get; set; }
    }
}
