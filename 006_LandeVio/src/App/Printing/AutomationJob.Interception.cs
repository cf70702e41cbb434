/*
 * Exposes an AutomationJob model to a designer property grid through a proxy. Each public string
 * property forwards to one static DesignerProperty descriptor. A descriptor pairs a name, an
 * empty-string default, and getter and setter lambdas over the model. The descriptors are built
 * once in the static constructor, so all instances share them while each holds its own job. Reads
 * go through the base class GetProperty. Writes go through SetProperty and then invoke the changed
 * callback given at construction, so the owner hears of every edit made through the proxy.
 */
using System;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;

namespace App.Printing
{
	[NotifyPropertyChanged]
	sealed class AutomationJobProxy : NotifyPropertyChangedTransparentProxyBase
	{
		/// <summary>
		/// The wrapped model that every getter and setter targets; the constructor rejects null, so
		/// it is never null afterwards.
		/// </summary>
		readonly LandeVio.Data.Model.AutomationJob job;
		/// <summary>
		/// There is one descriptor per exposed property, shared by all instances; the model is
		/// passed in on each call, so the same descriptor serves any job.
		/// </summary>
		static readonly DesignerProperty<LandeVio.Data.Model.AutomationJob, global::System.String> nameProperty;
		static readonly DesignerProperty<LandeVio.Data.Model.AutomationJob, global::System.String> descriptionProperty;
		static readonly DesignerProperty<LandeVio.Data.Model.AutomationJob, global::System.String> printerProperty;
		static readonly DesignerProperty<LandeVio.Data.Model.AutomationJob, global::System.String> templatePathProperty;
		static readonly DesignerProperty<LandeVio.Data.Model.AutomationJob, global::System.String> tablePathProperty;
		/// <summary>
		/// Invoked after every successful set; it is stored without a null check, so it must be
		/// non-null before any setter is used.
		/// </summary>
		readonly System.Action changed;
		public AutomationJobProxy(LandeVio.Data.Model.AutomationJob job, System.Action changed)
		{
			if (job == null){
				throw new ArgumentNullException(StringLookup.c62a28f4a7f45dad9b7008c49fbe20072(4304));
			}
			this.job = job;
			this.changed = changed;
		}
		/// <summary>
		/// Runs once, before the type is first used. Each descriptor's name comes from StringLookup
		/// by index, and its lambdas map one-to-one to the matching AutomationJob member.
		/// </summary>
		static AutomationJobProxy()
		{
			nameProperty = new DesignerProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(
				StringLookup.c62a28f4a7f45dad9b7008c49fbe20072(4272), string.Empty,
				model => model.Name, (model, value) => model.Name = value);
			descriptionProperty = new DesignerProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(
				StringLookup.c62a28f4a7f45dad9b7008c49fbe20072(4281), string.Empty,
				model => model.Description, (model, value) => model.Description = value);
			printerProperty = new DesignerProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(
				StringLookup.c62a28f4a7f45dad9b7008c49fbe20072(4311), string.Empty,
				model => model.Printer, (model, value) => model.Printer = value);
			templatePathProperty = new DesignerProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(
				StringLookup.c62a28f4a7f45dad9b7008c49fbe20072(4326), string.Empty,
				model => model.TemplatePath, (model, value) => model.TemplatePath = value);
			tablePathProperty = new DesignerProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(
				StringLookup.c62a28f4a7f45dad9b7008c49fbe20072(4351), string.Empty,
				model => model.TablePath, (model, value) => model.TablePath = value);
		}
		/// <summary>
		/// The Localized attributes carry resource keys for the grid's description, display name
		/// and category; Name, Description, TemplatePath and TablePath share the General category.
		/// </summary>
		[LocalizedDescription("PropertiesDictionary.DescName")]
		[LocalizedDisplayName("PropertiesDictionary.NameName")]
		[LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
		public global::System.String Name
		{
			get {
				return this.GetProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(nameProperty, job);
			}
			set {
				// changed runs only after SetProperty returns, so a set that throws reports
				// nothing; every setter below keeps this same order.
				this.SetProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(nameProperty, job, value);
				changed();
			}
		}
		[LocalizedDescription("PropertiesDictionary.DescDescription")]
		[LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
		[LocalizedDisplayName("PropertiesDictionary.NameDescription")]
		public global::System.String Description
		{
			get {
				return this.GetProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(descriptionProperty, job);
			}
			set {
				this.SetProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(descriptionProperty, job, value);
				changed();
			}
		}
		/// <summary>
		/// Printer is the only property placed in the Printer category.
		/// </summary>
		[LocalizedDescription("PropertiesDictionary.DescPrinter")]
		[LocalizedDisplayName("PropertiesDictionary.NamePrinter")]
		[LocalizedCategory("PropertiesDictionary.CategoryPrinter")]
		public global::System.String Printer
		{
			get {
				return this.GetProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(printerProperty, job);
			}
			set {
				this.SetProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(printerProperty, job, value);
				changed();
			}
		}
		[LocalizedDisplayName("PropertiesDictionary.NameTemplate")]
		[LocalizedDescription("PropertiesDictionary.DescTemplate")]
		[LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
		public global::System.String TemplatePath
		{
			get {
				return this.GetProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(templatePathProperty, job);
			}
			set {
				this.SetProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(templatePathProperty, job, value);
				changed();
			}
		}
		[LocalizedDescription("PropertiesDictionary.DescTable")]
		[LocalizedDisplayName("PropertiesDictionary.NameTable")]
		[LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
		public global::System.String TablePath
		{
			get {
				return this.GetProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(tablePathProperty, job);
			}
			set {
				this.SetProperty<LandeVio.Data.Model.AutomationJob, global::System.String>(tablePathProperty, job, value);
				changed();
			}
		}
	}
}
