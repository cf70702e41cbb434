/*
 * Presents a label template and its double-sided label settings as one flat set of editable
 * properties, each tagged with localized category, description and display-name keys. A static
 * constructor builds one DesignerProperty descriptor per property, pairing a getter lambda with a
 * setter lambda. Each public accessor hands its descriptor and the wrapped object it targets to
 * the base class's GetProperty or SetProperty. Seventeen properties target the LabelTemplate and
 * three target the DoubleSidedLabelType. Only the FeedDirection, LabelType, Orientation and
 * AttachedTemplate setters go on to invoke the onTemplateChanged callback.
 */
namespace App.Printing {
	using System;
	using LandeVio.UI.Interception;
	using LandeVio.Core.Label;
	using LandeVio.UI.Designer.Properties.Attributes;

	[NotifyPropertyChanged()]
	internal sealed class LabelTemplateProxy :
		NotifyPropertyChangedTransparentProxyBase
	{
		
		/// <summary>
		/// The LabelTemplate that the seventeen template descriptors read and write. It is set once
		/// in the constructor and passed as the target on every template accessor call.
		/// </summary>
		private readonly LandeVio.Core.Label.LabelTemplate template;
		/// <summary>
		/// The second target object, used only by LabelType, RotateDuplexPrint and
		/// AttachedTemplate. The constructor rejects null here, just as it does for template.
		/// </summary>
		private readonly LandeVio.Core.Label.DoubleSidedLabelType doubleSidedType;
		
		/// <summary>
		/// The descriptors are static and built once per type, so every proxy instance shares them.
		/// Their lambdas take the target as a parameter instead of capturing one, and each accessor
		/// supplies this instance's template or doubleSidedType at call time.
		/// </summary>
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, string> printerProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, double> heatSettingProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, double> printSpeedProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.LabelFeed> feedDirectionProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.LabelOrientation> orientationProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.PerforateAfter> perforateAfterProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.PerforateBefore> perforateBeforeProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, double> perforationDepthProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, int> cutEveryProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.CutterMode> cutterModeProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.CutOperation> cutOperationProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, double> cutOffset1Property;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, double> cutOffset2Property;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.SensorType> sensorTypeProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, double> gapHeightProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, double> offsetXProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.LabelTemplate, double> offsetYProperty;
		/// <summary>
		/// The last three descriptors are typed on DoubleSidedLabelType, not LabelTemplate, so they
		/// must be paired with doubleSidedType when passed to GetProperty or SetProperty.
		/// </summary>
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.DoubleSidedLabelType, LandeVio.Core.Label.LabelType> labelTypeProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.DoubleSidedLabelType, LandeVio.Core.Label.ReverseSide> rotateDuplexPrintProperty;
		private static readonly LandeVio.UI.Interception.DesignerProperty<LandeVio.Core.Label.DoubleSidedLabelType, string> attachedTemplateProperty;
		/// <summary>
		/// The callback stored from the constructor's onTemplateChanged argument. Four setters call
		/// it right after their SetProperty call returns.
		/// </summary>
		private readonly System.Action templateChanged;
		
		/// <summary>
		/// Builds all twenty descriptors in a fixed pattern: a name string, a getter lambda, a
		/// setter lambda, then the constructor call. Every name passed here is string.Empty.
		/// </summary>
		static LabelTemplateProxy()
		{
			// Printer is the only descriptor built with the four-argument overload, which adds a
			// default value (printerDefault, also empty). All the others pass just a name, a
			// getter and a setter.
			string printerName = string.Empty;
			string printerDefault = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, string> getPrinter;
			
			getPrinter = (labelTemplate) => labelTemplate.Printer;

			System.Action<LandeVio.Core.Label.LabelTemplate, string> setPrinter;
			
			setPrinter = (labelTemplate, value) => labelTemplate.Printer = value;
			printerProperty = new DesignerProperty<LabelTemplate, string>(printerName, printerDefault, getPrinter, setPrinter);
			string heatSettingName = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, double> getHeatSetting;
			
			getHeatSetting = (labelTemplate) => labelTemplate.HeatSetting;

			System.Action<LandeVio.Core.Label.LabelTemplate, double> setHeatSetting;
			
			setHeatSetting = (labelTemplate, value) => labelTemplate.HeatSetting = value;
			heatSettingProperty = new DesignerProperty<LabelTemplate, double>(heatSettingName, getHeatSetting, setHeatSetting);
			string printSpeedName = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, double> getPrintSpeed;
			
			getPrintSpeed = (labelTemplate) => labelTemplate.PrintSpeed;

			System.Action<LandeVio.Core.Label.LabelTemplate, double> setPrintSpeed;
			
			setPrintSpeed = (labelTemplate, value) => labelTemplate.PrintSpeed = value;
			printSpeedProperty = new DesignerProperty<LabelTemplate, double>(printSpeedName, getPrintSpeed, setPrintSpeed);
			string feedDirectionName = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.LabelFeed> getFeedDirection;
			
			getFeedDirection = (labelTemplate) => labelTemplate.FeedDirection;

			System.Action<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.LabelFeed> setFeedDirection;
			
			setFeedDirection = (labelTemplate, value) => labelTemplate.FeedDirection = value;
			feedDirectionProperty = new DesignerProperty<LabelTemplate, LabelFeed>(feedDirectionName, getFeedDirection, setFeedDirection);
			string orientationName = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.LabelOrientation> getOrientation;
			
			// Orientation is asymmetric: the getter reads the nested SheetData.Orientation, while
			// the setter goes through the template's SetOrientation method instead of assigning a
			// property.
			getOrientation = (labelTemplate) => labelTemplate.SheetData.Orientation;

			System.Action<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.LabelOrientation> setOrientation;
			
			setOrientation = (labelTemplate, value) => labelTemplate.SetOrientation(value);
			orientationProperty = new DesignerProperty<LabelTemplate, LabelOrientation>(orientationName, getOrientation, setOrientation);
			string perforateAfterName = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.PerforateAfter> getPerforateAfter;
			
			getPerforateAfter = (labelTemplate) => labelTemplate.PerforateAfter;

			System.Action<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.PerforateAfter> setPerforateAfter;
			
			setPerforateAfter = (labelTemplate, value) => labelTemplate.PerforateAfter = value;
			perforateAfterProperty = new DesignerProperty<LabelTemplate, PerforateAfter>(perforateAfterName, getPerforateAfter, setPerforateAfter);
			string perforateBeforeName = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.PerforateBefore> getPerforateBefore;
			
			getPerforateBefore = (labelTemplate) => labelTemplate.PerforateBefore;

			System.Action<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.PerforateBefore> setPerforateBefore;
			
			setPerforateBefore = (labelTemplate, value) => labelTemplate.PerforateBefore = value;
			perforateBeforeProperty = new DesignerProperty<LabelTemplate, PerforateBefore>(perforateBeforeName, getPerforateBefore, setPerforateBefore);
			string perforationDepthName = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, double> getPerforationDepth;
			
			getPerforationDepth = (labelTemplate) => labelTemplate.PerforationDepth;

			System.Action<LandeVio.Core.Label.LabelTemplate, double> setPerforationDepth;
			
			setPerforationDepth = (labelTemplate, value) => labelTemplate.PerforationDepth = value;
			perforationDepthProperty = new DesignerProperty<LabelTemplate, double>(perforationDepthName, getPerforationDepth, setPerforationDepth);
			string cutEveryName = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, int> getCutEvery;
			
			getCutEvery = (labelTemplate) => labelTemplate.CutEvery;

			System.Action<LandeVio.Core.Label.LabelTemplate, int> setCutEvery;
			
			setCutEvery = (labelTemplate, value) => labelTemplate.CutEvery = value;
			cutEveryProperty = new DesignerProperty<LabelTemplate, int>(cutEveryName, getCutEvery, setCutEvery);
			string cutterModeName = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.CutterMode> getCutterMode;
			
			getCutterMode = (labelTemplate) => labelTemplate.CutterMode;

			System.Action<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.CutterMode> setCutterMode;
			
			setCutterMode = (labelTemplate, value) => labelTemplate.CutterMode = value;
			cutterModeProperty = new DesignerProperty<LabelTemplate, CutterMode>(cutterModeName, getCutterMode, setCutterMode);
			string cutOperationName = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.CutOperation> getCutOperation;
			
			getCutOperation = (labelTemplate) => labelTemplate.CutOperation;

			System.Action<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.CutOperation> setCutOperation;
			
			setCutOperation = (labelTemplate, value) => labelTemplate.CutOperation = value;
			cutOperationProperty = new DesignerProperty<LabelTemplate, CutOperation>(cutOperationName, getCutOperation, setCutOperation);
			string cutOffset1Name = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, double> getCutOffset1;
			
			getCutOffset1 = (labelTemplate) => labelTemplate.CutOffset1;

			System.Action<LandeVio.Core.Label.LabelTemplate, double> setCutOffset1;
			
			setCutOffset1 = (labelTemplate, value) => labelTemplate.CutOffset1 = value;
			cutOffset1Property = new DesignerProperty<LabelTemplate, double>(cutOffset1Name, getCutOffset1, setCutOffset1);
			string cutOffset2Name = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, double> getCutOffset2;
			
			getCutOffset2 = (labelTemplate) => labelTemplate.CutOffset2;

			System.Action<LandeVio.Core.Label.LabelTemplate, double> setCutOffset2;
			
			setCutOffset2 = (labelTemplate, value) => labelTemplate.CutOffset2 = value;
			cutOffset2Property = new DesignerProperty<LabelTemplate, double>(cutOffset2Name, getCutOffset2, setCutOffset2);
			string sensorTypeName = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.SensorType> getSensorType;
			
			getSensorType = (labelTemplate) => labelTemplate.SensorType;

			System.Action<LandeVio.Core.Label.LabelTemplate, LandeVio.Core.Label.SensorType> setSensorType;
			
			setSensorType = (labelTemplate, value) => labelTemplate.SensorType = value;
			sensorTypeProperty = new DesignerProperty<LabelTemplate, SensorType>(sensorTypeName, getSensorType, setSensorType);
			string gapHeightName = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, double> getGapHeight;
			
			getGapHeight = (labelTemplate) => labelTemplate.GapHeight;

			System.Action<LandeVio.Core.Label.LabelTemplate, double> setGapHeight;
			
			setGapHeight = (labelTemplate, value) => labelTemplate.GapHeight = value;
			gapHeightProperty = new DesignerProperty<LabelTemplate, double>(gapHeightName, getGapHeight, setGapHeight);
			string offsetXName = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, double> getOffsetX;
			
			getOffsetX = (labelTemplate) => labelTemplate.OffsetX;

			System.Action<LandeVio.Core.Label.LabelTemplate, double> setOffsetX;
			
			setOffsetX = (labelTemplate, value) => labelTemplate.OffsetX = value;
			offsetXProperty = new DesignerProperty<LabelTemplate, double>(offsetXName, getOffsetX, setOffsetX);
			string offsetYName = string.Empty;
			System.Func<LandeVio.Core.Label.LabelTemplate, double> getOffsetY;
			
			getOffsetY = (labelTemplate) => labelTemplate.OffsetY;

			System.Action<LandeVio.Core.Label.LabelTemplate, double> setOffsetY;
			
			setOffsetY = (labelTemplate, value) => labelTemplate.OffsetY = value;
			offsetYProperty = new DesignerProperty<LabelTemplate, double>(offsetYName, getOffsetY, setOffsetY);
			// The remaining three descriptors operate on DoubleSidedLabelType; their lambdas take
			// a doubleSided parameter in place of labelTemplate.
			string labelTypeName = string.Empty;
			System.Func<LandeVio.Core.Label.DoubleSidedLabelType, LandeVio.Core.Label.LabelType> getLabelType;
			
			getLabelType = (doubleSided) => doubleSided.LabelType;

			System.Action<LandeVio.Core.Label.DoubleSidedLabelType, LandeVio.Core.Label.LabelType> setLabelType;
			
			setLabelType = (doubleSided, value) => doubleSided.LabelType = value;
			labelTypeProperty = new DesignerProperty<DoubleSidedLabelType, LabelType>(labelTypeName, getLabelType, setLabelType);
			string rotateDuplexPrintName = string.Empty;
			System.Func<LandeVio.Core.Label.DoubleSidedLabelType, LandeVio.Core.Label.ReverseSide> getRotateDuplexPrint;
			
			getRotateDuplexPrint = (doubleSided) => doubleSided.RotateDuplexPrint;

			System.Action<LandeVio.Core.Label.DoubleSidedLabelType, LandeVio.Core.Label.ReverseSide> setRotateDuplexPrint;
			
			setRotateDuplexPrint = (doubleSided, value) => doubleSided.RotateDuplexPrint = value;
			rotateDuplexPrintProperty = new DesignerProperty<DoubleSidedLabelType, ReverseSide>(rotateDuplexPrintName, getRotateDuplexPrint, setRotateDuplexPrint);
			string attachedTemplateName = string.Empty;
			System.Func<LandeVio.Core.Label.DoubleSidedLabelType, string> getAttachedTemplate;
			
			// The public property is named AttachedTemplate, but the underlying member these
			// lambdas read and write is AttachedTemplatePath.
			getAttachedTemplate = (doubleSided) => doubleSided.AttachedTemplatePath;

			System.Action<LandeVio.Core.Label.DoubleSidedLabelType, string> setAttachedTemplate;
			
			setAttachedTemplate = (doubleSided, value) => doubleSided.AttachedTemplatePath = value;
			attachedTemplateProperty = new DesignerProperty<DoubleSidedLabelType, string>(attachedTemplateName, getAttachedTemplate, setAttachedTemplate);
		}
		
		
		/// <summary>
		/// Requires non-null template and doubleSidedType and throws ArgumentNullException for
		/// either. Both null checks pass "instance" as the parameter name, so the exception does
		/// not say which argument was null.
		/// </summary>
		public LabelTemplateProxy(LandeVio.Core.Label.LabelTemplate template, System.Action onTemplateChanged, LandeVio.Core.Label.DoubleSidedLabelType doubleSidedType)
		{
			if ((template == null)) {
				throw new System.ArgumentNullException("instance");
			}
			if ((doubleSidedType == null)) {
				throw new System.ArgumentNullException("instance");
			}
			this.template = template;
			templateChanged = onTemplateChanged;
			this.doubleSidedType = doubleSidedType;
		}
		
		/// <summary>
		/// The three string arguments on each property are resource keys, resolved through the
		/// LocalizedCategory, LocalizedDescription and LocalizedDisplayName attributes. Properties
		/// that share a category key are grouped together; this one and the next three use the
		/// printer category.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryPrinter")]
		[LocalizedDescription("PropertiesDictionary.DescPrinter")]
		[LocalizedDisplayName("PropertiesDictionary.NamePrinter")]
		public	string Printer
		{
			get
			{
				// Reads through printerProperty with this.template as the target, so the value
				// comes from the wrapped template's Printer member.
				return this.GetProperty(printerProperty, this.template);
			}
			set
			{
				// Unlike the four properties that notify, this setter does not call
				// templateChanged; the write is handed to SetProperty only.
				this.SetProperty(printerProperty, this.template, value);
			}
		}
		
		[LocalizedCategory("PropertiesDictionary.CategoryPrinter")]
		[LocalizedDescription("PropertiesDictionary.DescHeatSetting")]
		[LocalizedDisplayName("PropertiesDictionary.NameHeatSetting")]
		public double HeatSetting
		{
			get
			{
				// Like every plain template property, this getter passes its static descriptor
				// plus this.template to GetProperty.
				return this.GetProperty(heatSettingProperty, this.template);
			}
			set
			{
				this.SetProperty(heatSettingProperty, this.template, value);
			}
		}
		
		[LocalizedCategory("PropertiesDictionary.CategoryPrinter")]
		[LocalizedDescription("PropertiesDictionary.DescPrintSpeed")]
		[LocalizedDisplayName("PropertiesDictionary.NamePrintSpeed")]
		public double PrintSpeed
		{
			get
			{
				return this.GetProperty(printSpeedProperty, this.template);
			}
			set
			{
				// Setting the print speed does not fire templateChanged.
				this.SetProperty(printSpeedProperty, this.template, value);
			}
		}
		
		[LocalizedCategory("PropertiesDictionary.CategoryPrinter")]
		[LocalizedDescription("PropertiesDictionary.DescFeedDirection")]
		[LocalizedDisplayName("PropertiesDictionary.NameFeedDirection")]
		public LandeVio.Core.Label.LabelFeed FeedDirection
		{
			get
			{
				return this.GetProperty(feedDirectionProperty, this.template);
			}
			set
			{
				// The value is written through SetProperty first, so when templateChanged runs the
				// template already holds the new feed direction.
				this.SetProperty(feedDirectionProperty, this.template, value);
				// FeedDirection is the only printer-category setter that invokes the callback.
				templateChanged();
			}
		}
		
		/// <summary>
		/// This and the next three properties form the template category, and three of them
		/// (LabelType, RotateDuplexPrint, AttachedTemplate) target doubleSidedType rather than
		/// template.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryTemplate")]
		[LocalizedDescription("PropertiesDictionary.DescLabelType")]
		[LocalizedDisplayName("PropertiesDictionary.NameLabelType")]
		public LandeVio.Core.Label.LabelType LabelType
		{
			get
			{
				// Passing this.template here instead of doubleSidedType would not match the
				// descriptor's DoubleSidedLabelType type parameter.
				return this.GetProperty(labelTypeProperty, this.doubleSidedType);
			}
			set
			{
				this.SetProperty(labelTypeProperty, this.doubleSidedType, value);
				// Runs after the double-sided object has been updated, so the callback sees the
				// new label type.
				templateChanged();
			}
		}
		
		[LocalizedCategory("PropertiesDictionary.CategoryTemplate")]
		[LocalizedDescription("PropertiesDictionary.DescOrientation")]
		[LocalizedDisplayName("PropertiesDictionary.NameOrientation")]
		public LandeVio.Core.Label.LabelOrientation Orientation
		{
			get
			{
				// The value comes from template.SheetData.Orientation via the descriptor's getter.
				return this.GetProperty(orientationProperty, this.template);
			}
			set
			{
				// SetProperty reaches the template's SetOrientation method through the descriptor,
				// and only then does templateChanged run.
				this.SetProperty(orientationProperty, this.template, value);
				templateChanged();
			}
		}
		
		/// <summary>
		/// Of the four template-category properties, this is the only one whose setter does not
		/// call templateChanged.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryTemplate")]
		[LocalizedDescription("PropertiesDictionary.DescRotateDuplexPrint")]
		[LocalizedDisplayName("PropertiesDictionary.NameRotateDuplexPrint")]
		public LandeVio.Core.Label.ReverseSide RotateDuplexPrint
		{
			get
			{
				return this.GetProperty(rotateDuplexPrintProperty, this.doubleSidedType);
			}
			set
			{
				// Writes RotateDuplexPrint on doubleSidedType; the callback is not invoked.
				this.SetProperty(rotateDuplexPrintProperty, this.doubleSidedType, value);
			}
		}
		
		[LocalizedCategory("PropertiesDictionary.CategoryTemplate")]
		[LocalizedDescription("PropertiesDictionary.DescAttachedTemplate")]
		[LocalizedDisplayName("PropertiesDictionary.NameAttachedTemplate")]
		public string AttachedTemplate
		{
			get
			{
				// Returns the double-sided object's AttachedTemplatePath string.
				return this.GetProperty(attachedTemplateProperty, this.doubleSidedType);
			}
			set
			{
				// The value goes to AttachedTemplatePath on doubleSidedType, and then
				// templateChanged fires.
				this.SetProperty(attachedTemplateProperty, this.doubleSidedType, value);
				templateChanged();
			}
		}
		
		/// <summary>
		/// From here to CutOffset2, eight properties share the printer cutter-mode category key.
		/// They all target this.template, and none of their setters calls templateChanged.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryPrinterCutterMode")]
		[LocalizedDescription("PropertiesDictionary.DescPerforateAfter")]
		[LocalizedDisplayName("PropertiesDictionary.NamePerforateAfter")]
		public LandeVio.Core.Label.PerforateAfter PerforateAfter
		{
			get
			{
				return this.GetProperty(perforateAfterProperty, this.template);
			}
			set
			{
				this.SetProperty(perforateAfterProperty, this.template, value);
			}
		}
		
		[LocalizedCategory("PropertiesDictionary.CategoryPrinterCutterMode")]
		[LocalizedDescription("PropertiesDictionary.DescPerforateBefore")]
		[LocalizedDisplayName("PropertiesDictionary.NamePerforateBefore")]
		public LandeVio.Core.Label.PerforateBefore PerforateBefore
		{
			get
			{
				return this.GetProperty(perforateBeforeProperty, this.template);
			}
			set
			{
				// Writes template.PerforateBefore through its descriptor, with no change
				// notification.
				this.SetProperty(perforateBeforeProperty, this.template, value);
			}
		}
		
		[LocalizedCategory("PropertiesDictionary.CategoryPrinterCutterMode")]
		[LocalizedDescription("PropertiesDictionary.DescPerforationDepth")]
		[LocalizedDisplayName("PropertiesDictionary.NamePerforationDepth")]
		public double PerforationDepth
		{
			get
			{
				// Returns the template's PerforationDepth as a double.
				return this.GetProperty(perforationDepthProperty, this.template);
			}
			set
			{
				this.SetProperty(perforationDepthProperty, this.template, value);
			}
		}
		
		/// <summary>
		/// CutEvery is the only int-typed descriptor. Any int is passed on to template.CutEvery
		/// unchanged, since there is no range check here.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryPrinterCutterMode")]
		[LocalizedDescription("PropertiesDictionary.DescCutEvery")]
		[LocalizedDisplayName("PropertiesDictionary.NameCutEvery")]
		public int CutEvery
		{
			get
			{
				return this.GetProperty(cutEveryProperty, this.template);
			}
			set
			{
				// The int value goes straight through cutEveryProperty to template.CutEvery.
				this.SetProperty(cutEveryProperty, this.template, value);
			}
		}
		
		[LocalizedCategory("PropertiesDictionary.CategoryPrinterCutterMode")]
		[LocalizedDescription("PropertiesDictionary.DescCutterMode")]
		[LocalizedDisplayName("PropertiesDictionary.NameCutterMode")]
		public LandeVio.Core.Label.CutterMode CutterMode
		{
			get
			{
				return this.GetProperty(cutterModeProperty, this.template);
			}
			set
			{
				// Sets template.CutterMode through its descriptor; the callback is not called.
				this.SetProperty(cutterModeProperty, this.template, value);
			}
		}
		
		[LocalizedCategory("PropertiesDictionary.CategoryPrinterCutterMode")]
		[LocalizedDescription("PropertiesDictionary.DescCutOperation")]
		[LocalizedDisplayName("PropertiesDictionary.NameCutOperation")]
		public LandeVio.Core.Label.CutOperation CutOperation
		{
			get
			{
				return this.GetProperty(cutOperationProperty, this.template);
			}
			set
			{
				// Writes template.CutOperation through cutOperationProperty, with no notification.
				this.SetProperty(cutOperationProperty, this.template, value);
			}
		}
		
		/// <summary>
		/// CutOffset1 and CutOffset2 have separate descriptors, and each maps to its own template
		/// member, CutOffset1 or CutOffset2.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryPrinterCutterMode")]
		[LocalizedDescription("PropertiesDictionary.DescCutOFfset1")]
		[LocalizedDisplayName("PropertiesDictionary.NameCutOffset1")]
		public double CutOffset1
		{
			get
			{
				return this.GetProperty(cutOffset1Property, this.template);
			}
			set
			{
				this.SetProperty(cutOffset1Property, this.template, value);
			}
		}
		
		[LocalizedCategory("PropertiesDictionary.CategoryPrinterCutterMode")]
		[LocalizedDescription("PropertiesDictionary.DescCutOFfset2")]
		[LocalizedDisplayName("PropertiesDictionary.NameCutOffset2")]
		public double CutOffset2
		{
			get
			{
				return this.GetProperty(cutOffset2Property, this.template);
			}
			set
			{
				// Writes only template.CutOffset2; CutOffset1 is left as it is.
				this.SetProperty(cutOffset2Property, this.template, value);
			}
		}
		
		/// <summary>
		/// SensorType and GapHeight share the printer sensor-type category key, and both are plain
		/// template pass-throughs.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryPrinterSensorType")]
		[LocalizedDescription("PropertiesDictionary.DescSensorType")]
		[LocalizedDisplayName("PropertiesDictionary.NameSensorType")]
		public LandeVio.Core.Label.SensorType SensorType
		{
			get
			{
				return this.GetProperty(sensorTypeProperty, this.template);
			}
			set
			{
				// Writes template.SensorType through sensorTypeProperty; templateChanged is not
				// invoked.
				this.SetProperty(sensorTypeProperty, this.template, value);
			}
		}
		
		[LocalizedCategory("PropertiesDictionary.CategoryPrinterSensorType")]
		[LocalizedDescription("PropertiesDictionary.DescGapHeight")]
		[LocalizedDisplayName("PropertiesDictionary.NameGapHeight")]
		public double GapHeight
		{
			get
			{
				return this.GetProperty(gapHeightProperty, this.template);
			}
			set
			{
				// Writes template.GapHeight, with no change notification.
				this.SetProperty(gapHeightProperty, this.template, value);
			}
		}
		
		/// <summary>
		/// OffsetX and OffsetY form the offset category. Their keys are prefixed TemplateOffset,
		/// though the properties themselves are named OffsetX and OffsetY.
		/// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryOffset")]
		[LocalizedDescription("PropertiesDictionary.DescTemplateOffsetX")]
		[LocalizedDisplayName("PropertiesDictionary.NameTemplateOffsetX")]
		public double OffsetX
		{
			get
			{
				return this.GetProperty(offsetXProperty, this.template);
			}
			set
			{
				// Writes template.OffsetX; the callback is not invoked.
				this.SetProperty(offsetXProperty, this.template, value);
			}
		}
		
		[LocalizedCategory("PropertiesDictionary.CategoryOffset")]
		[LocalizedDescription("PropertiesDictionary.DescTemplateOffsetY")]
		[LocalizedDisplayName("PropertiesDictionary.NameTemplateOffsetY")]
		public double OffsetY
		{
			get
			{
				// Returns template.OffsetY through offsetYProperty, the last of the seventeen
				// descriptors that target the template.
				return this.GetProperty(offsetYProperty, this.template);
			}
			set
			{
				// Writes template.OffsetY, and like every template property except FeedDirection
				// and Orientation, it does not call templateChanged.
				this.SetProperty(offsetYProperty, this.template, value);
			}
		}
	}
}
