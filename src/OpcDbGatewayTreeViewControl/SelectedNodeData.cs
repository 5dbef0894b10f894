namespace OpcDbGatewayTreeViewControl
{
	//
	// This is used by the Data Tree control to hold the persistence values
	// associated with each tree node so that they can be captured, saved
	// and re-displayed when appropriate.
	//
	public class SelectedNodeData
	{
        /// <summary>
        /// All fields keep their type defaults until set: null strings, zero ints, false flags.
        /// </summary>
        public SelectedNodeData()
        {
        }

		//
		// Protected value for storing the name of the tag associated with the tree node
		//
		protected string _name;

		//
		// Where to store the node declarative name value
		//
		public string NodeName
		{
			get { return _name; }
			set { _name = value; }
		}

		//
		// Protected value for storing the tags simulation directive flag.
		//
		protected int _simulate;

		//
		// Property to store tag's simulation configuration value.
		//
		// 0 turns off simulation for the tag, 1 turns it on.
		//
		public int Simulate
		{
			// Only 0 and 1 are described, but any int is stored as given with no range check.
			get { return _simulate; }
			set { _simulate = value; }
		}

		//
		// Protected value for storing the tags "manual" directive flag.
		//
		protected int _manual;

		//
		// Property to store the tags "manual" directive flag.
		//
		// 0 turns off manual control for the tags primary value,
		// 1 turns it on.  If it is on, the value in the ManualValue field is entered
		// into the value in the DataSet or ArrayList to act as a manual/offline
		// input device.
		//
		public int Manual
		{
			// Same 0 or 1 convention as Simulate; nothing here enforces it or links it to
			// ManualValue.
			get { return _manual; }
			set { _manual = value; }
		}

		//
		// Protected storage for the "manual" value.
		//
		protected string _manualValue;

		//
		// Store or retrieve the additional "manual" data value.
		//
		public string ManualValue
		{
			// Kept as text, so any parsing into the tag's data type is left to the code that
			// applies the manual value.
			get { return _manualValue; }
			set { _manualValue = value; }
		}

		//
		// Protected storage for the conversion rule value.
		//
		protected bool _useConversion;

		//
		// Store or retrieve if tag should be converted.
		//
		// true to convert, false to ignore entirely.
		//
		public bool UseConversion
		{
			// When false, the Conversion string is meant to be ignored entirely, even if it is
			// non-null.
			get { return _useConversion;  }
			set { _useConversion = value; }
		}

		//
		// Protected value to store the conversion value
		//
		protected string _conversion;

		//
		// Property to accept the conversion code for the tag.
		//
		public string Conversion
		{
			get { return _conversion; }
			set { _conversion = value; }
		}

		//
		// Protected value to store the node target variable type.
		//
		protected int _dataType;

		//
		// Property to store the target variable data type.
		//
		public int DataType
		{
			// Stored as a plain int code; no mapping to a type is made in this class.
			get { return _dataType; }
			set { _dataType = value; }
		}

		//
		// Protected value to store the hardware address for the node
		//
		protected int _varAddress;

		//
		// Store the hardware address associated with the node.
		//
		public int VarAddress
		{
			get { return _varAddress; }
			set { _varAddress = value; }
		}

		//
		// Protected value to store access rights for the node
		//
		protected int _accessRight;

		//
		// Property to store the target variable's access directive.
		//
		// 3 for Read/Write capability, 1 for write only.
		//
		public int AccessRight
		{
			// Only 3 and 1 have a stated meaning; other values pass through unchecked.
			get { return _accessRight; }
			set { _accessRight = value; }
		}

		//
		// Protected value to store the alarm generation directive associated with the node
		//
		protected bool _generateAlarms;

		//
		// Store where the node should be checked for detect/generate an alarm.
		//
		public bool GenerateAlarms
		{
			get { return _generateAlarms; }
			set { _generateAlarms = value; }
		}

		//
		// Protected value to store the prefix to select for this node when generating a message
		//
		protected string _messagePrefix;

		//
		// Store the associated message prefix to select from within 
		// .../PlantAlarmApplication/config/eventMessages.xml to associate with the alarm.
		//
		public string MessagePrefix
		{
			// Expected to match a prefix in the alarm message configuration; nothing here checks
			// that it exists.
			get { return _messagePrefix; }
			set { _messagePrefix = value; }
		}

		//
		// Protected value to store the node description
		//
		protected string _desription;

		//
		// Store the node description so that it is available to the user
		// to remind him of the tags function and/or any special instructions.
		//
		public string Description
		{
			get { return _desription; }
			set { _desription = value; }
		}
	}
}
