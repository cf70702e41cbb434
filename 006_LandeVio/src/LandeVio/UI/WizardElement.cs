/*
 * Pairs a LabelWizardElements value with a table column index; both are set once in the
 * constructor and cannot change afterwards, since the setters are private.
 */
namespace LandeVio.UI {
    public sealed class WizardElement {
        private LabelWizardElements _type;
        private int _column;

        public WizardElement(LabelWizardElements element, int column) {
            ElementType = element;
            TableColumn = column;
        }

        public LabelWizardElements ElementType {
            get => _type;
            private set => _type = value;
        }

        public int TableColumn {
            get => _column;
            private set => _column = value;
        }
    }
}
