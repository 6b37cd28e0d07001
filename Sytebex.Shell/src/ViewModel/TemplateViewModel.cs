/*
 * Edits one import/export template on a copy, so that changes don't reach the original until Apply
 * is called. Assigning Template clones the template and loads the clone into flat bindable
 * properties and a Mappings list. Apply writes those values back into the original. The template
 * type selects which database fields can be mapped and which field is the default. Mappings can be
 * reordered, and they can be built from the headings in a delimited file, each heading matched to
 * a field name by its words in any order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Sytebex.Data.Helpers;
using Sytebex.Data.Extensions;
using Sytebex.Data.Model;
using Sytebex.ImportExport;
using Sytebex.ImportExport.Import;
using Sytebex.ImportExport.Templates;
using Sytebex.Shell.Model;
using Sytebex.Shell.Utils;
using Sytebex.UI.Infrastructure.Binding;
using Sytebex.UI.Infrastructure.Extensions;

namespace Sytebex.Shell.ViewModel
{
    public class TemplateViewModel : GalaSoft.MvvmLight.ViewModelBase
    {
        private Mapping _currentMapping;
        private string _name;
        private Template _template;
        /// <summary>
        /// A serialization clone of the assigned template, so edits to mappings loaded from it
        /// don't touch the original template's mapping objects.
        /// </summary>
        private Template _templateCopy;
        private ImportExportTemplateType _templateType;
        private int _firstDataRow;

        public TemplateViewModel()
        {
            TemplateTypeList = new ExtendedBindingList<LookUpEntry<ImportExportTemplateType>>(LookUpLists.TemplateTypeList);
            UnitSystemList = new ExtendedBindingList<LookUpEntry<UnitSystem>>(LookUpLists.UnitSystemList);
            ProcessingMethodList = new ExtendedBindingList<LookUpEntry<ProcessingMethod>>(LookUpLists.ProcessingMethodList);

            DatabaseFieldList = new BindingProxyList<IField>();
            DatabaseFieldList.AddPropertyDescriptors();
            // Adds a column that shows each field's processing method by name. Single throws
            // unless exactly one lookup entry matches the field's method.
            DatabaseFieldList.AddPropertyDescriptor<LookUpEntry<ProcessingMethod>, string>("ProcessingMethod_Name",
                x => ProcessingMethodList.Single(y => y.Value == x.ProcessingMethod), x => x.Name);
            // Runs with the default TemplateType, so the field list and DefaultField are filled
            // before any template is assigned.
            UpdateDatabaseFieldList();

            Mappings = new BindingProxyList<Mapping>();
            Mappings.AddPropertyDescriptors();

            // Any change to the list renumbers the ordinals, and new grid rows start out mapped to
            // DefaultField.
            Mappings.ListChanged += MappingsListChanged;
            Mappings.AddingNew += MappingsAddingNew;
        }

        public BindingProxyList<Mapping> Mappings { get; private set; }

        public Mapping CurrentMapping
        {
            get { return _currentMapping; }
            set { Set(() => CurrentMapping, ref _currentMapping, value); }
        }
        public Template Template
        {
            get { return _template; }
            // The original is kept for Apply, while the editor reads from a clone.
            set
            {
                _template = value;
                _templateCopy = value.CloneThroughSerialization();
                Read(_templateCopy);
            }
        }

        public ExtendedBindingList<LookUpEntry<ImportExportTemplateType>> TemplateTypeList { get; set; }
        public ExtendedBindingList<LookUpEntry<UnitSystem>> UnitSystemList { get; set; }
        public BindingProxyList<IField> DatabaseFieldList { get; set; }
        public ExtendedBindingList<LookUpEntry<ProcessingMethod>> ProcessingMethodList { get; set; }

        // Template
        public Guid Guid { get; set; }
        public string Name
        {
            get { return _name; }
            set { Set(() => Name, ref _name, value); }
        }
        public ImportExportTemplateType TemplateType
        {
            get { return _templateType; }
            // Changing the type empties the mappings, because they point at fields of the previous
            // type. The available fields and the default field are then reloaded for the new type.
            set
            {
                Mappings.Clear();
                Mappings.ResetBindings();

                _templateType = value;
                UpdateDatabaseFieldList();
            }
        }
        public bool IsImport { get; set; }
        public bool IsExport { get; set; }
        public int FirstDataRow
        {
            get { return _firstDataRow; }
            set { Set(() => FirstDataRow, ref _firstDataRow, value); }
        }
        public bool IgnoreHeadings { get; set; }
        public string Delimiter { get; set; }
        public string TextQualifier { get; set; }
        public string Description { get; set; }
        public UnitSystem UnitSystem { get; set; }

        /// <summary>
        /// The field that a new or unmatched mapping points to. It is set from the current template
        /// type.
        /// </summary>
        public IField DefaultField { get; protected set; }

        private void MappingsAddingNew(object sender, AddingNewEventArgs e)
        {
            var mapping = new Mapping() {Field = DefaultField};
            e.NewObject = mapping;
        }
        private void MappingsListChanged(object sender, ListChangedEventArgs e)
        {
            // The handler unsubscribes while rewriting ordinals, so that any list change raised
            // during the rewrite can't call back into it.
            Mappings.ListChanged -= MappingsListChanged;
            FixOrdinals();
            RaisePropertyChanged("CurrentMapping");

            Mappings.ListChanged += MappingsListChanged;
        }

        /// <summary>
        /// Moves the selected mapping one place up, so a mapping at index 2 goes to index 1. The
        /// first row stays put. The selection is restored after the move, and ordinals are
        /// renumbered.
        /// </summary>
        public void MoveCurrentMappingUp()
        {
            var current = CurrentMapping;

            if (current == null)
                return;
            
            var index = Mappings.IndexOf(current);
            if (index > 0)
                Mappings.Move(index, --index);
            
            CurrentMapping = current;
            
            FixOrdinals();
        }
        public void MoveCurrentMappingDown()
        {
            var current = CurrentMapping;
            
            if (current == null)
                return;

            var index = Mappings.IndexOf(current);

            // The last row can't move down. For three mappings, only indexes 0 and 1 move.
            if (index < Mappings.Count - 1)            
                Mappings.Move(index, ++index);

            CurrentMapping = current;

            FixOrdinals();
        }
        /// <summary>
        /// Renumbers the mappings from 1 in list order, so three mappings get ordinals 1, 2 and 3
        /// whatever they held before.
        /// </summary>
        private void FixOrdinals()
        {
            int ordinal = 0;
            foreach (var mapping in Mappings)
            {
                mapping.Ordinal = ++ordinal;
            }
        }
        /// <summary>
        /// Uses the current TemplateType as the key for both the field list and the default field.
        /// </summary>
        private void UpdateDatabaseFieldList()
        {
            var fields = Fields.TemplateFields[TemplateType];
            DatabaseFieldList.Reset(fields);
            DefaultField = Fields.DefaultFields[TemplateType];
        }

        /// <summary>
        /// All public properties of this type, collected once and shared by every instance.
        /// </summary>
        private static readonly IEnumerable<PropertyDescriptor> PropertyDescriptors = TypeDescriptor.GetProperties(typeof(TemplateViewModel)).Cast<PropertyDescriptor>();
        /// <summary>
        /// Raises a change notification for every public property. This refreshes bindings for
        /// properties such as IsImport or Delimiter, whose setters don't notify.
        /// </summary>
        public void NotifyTemplateChanged()
        {
            foreach (PropertyDescriptor descriptor in PropertyDescriptors)
            {
                RaisePropertyChanged(descriptor.Name);
            }
        }

        public void Read(Template template)
        {
            // Template
            Guid = template.Guid;
            Name = template.Name;
            // TemplateType is set before the mappings are loaded, because its setter clears
            // Mappings.
            TemplateType = template.TemplateType;
            IsImport = template.IsImport;
            IsExport = template.IsExport;
            FirstDataRow = template.FisrtDataRow;
            IgnoreHeadings = template.IgnoreHeadings;
            Delimiter = template.Delimiter;
            TextQualifier = template.TextQualifier;
            Description = template.Description;
            UnitSystem = template.UnitSystem;
            // The bindings are reset only once, after all properties have been announced, instead
            // of on each step of loading the list.
            Mappings.Reset(template.Mappings, resetBindings: false);

            NotifyTemplateChanged();

            Mappings.ResetBindings();
        }
        /// <summary>
        /// Copies the edited values back into the original template. Its mappings are replaced with
        /// the mapping objects from the edited list, in list order.
        /// </summary>
        public void Apply()
        {
            _template.Guid = Guid;
            _template.Name = Name;
            _template.TemplateType = TemplateType;
            _template.IsImport = IsImport;
            _template.IsExport = IsExport;
            _template.FisrtDataRow = FirstDataRow;
            _template.IgnoreHeadings = IgnoreHeadings;
            _template.Delimiter = Delimiter;
            _template.TextQualifier = TextQualifier;
            _template.Description = Description;
            _template.UnitSystem = UnitSystem;

            _template.Mappings.Clear();

            foreach (var mapping in Mappings)
            {
                _template.Mappings.Add(mapping);
            }
        }

        public bool IsValid(out string message)
        {
            message = "XXX";

            return Name != "XXX";
        }

        public void ClearMappings()
        {
        }

        public event ValidationFailed ValidationFailed;

        public void OnValidationFailed(ValidationFailedArgs args)
        {
            var handler = ValidationFailed;
            if (handler != null) handler(this, args);
        }

        /// <summary>
        /// Builds a fresh mapping list from a delimited file. Each heading becomes one mapping with
        /// a 1-based ordinal, mapped to a field by Map or left at DefaultField. An empty delimiter
        /// is reported through ValidationFailed, and nothing changes.
        /// </summary>
        public void SetFields(string path)
        {
            if (string.IsNullOrEmpty(Delimiter))
            {
                OnValidationFailed(new ValidationFailedArgs {Message = "Delimiter is empty. Please specify delimiter."});
                return;
            }
            IList<FileField> fields = ImportHelpers.ReadFields(path, @Delimiter, true);
            var mappings = new List<Mapping>();

            for (int i = 0; i < fields.Count; i++)
            {
                FileField file = fields[i];

                var mapping = new Mapping
                {
                    Field = DefaultField,
                    Ordinal = i + 1,
                    Heading = file.Name
                };

                // The mapping is matched before it is added, so headings with no matching field
                // keep DefaultField.
                Map(mapping);

                mappings.Add(mapping);
            }

            Mappings.Reset(mappings);

            FirstDataRow = 1; // Set source, because there isn't default value for this.
        }

        /// <summary>
        /// Matches a heading to a field by comparing upper-case text with spaces removed. Each
        /// field name is split into words, and every order of those words is tried. If a field's
        /// words are Effective and Date, the headings "Effective Date" and "date effective" both
        /// match it. The first field in list order that matches wins.
        /// </summary>
        private void Map(Mapping mapping)
        {
            var heading = mapping.Heading.Replace(" ", "").ToUpper();

            foreach (var field in DatabaseFieldList)
            {
                var words = field.Name.Replace(" ", "").SplitOnCapitals();
                var permutations = words.CalculatePermutations();

                foreach (var permutation in permutations)
                {
                    var name = string.Join("", permutation).ToUpper();
                    // The method stops at the first match, so a later field that would also match
                    // is never used.
                    if (heading == name)
                    {
                        mapping.Field = field;

                        return;
                    }
                }
            }
        }
    }
}
