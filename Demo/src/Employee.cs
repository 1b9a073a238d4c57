namespace Demo
{
	#region Employee

	/// <summary>
	/// Plain data holder that a report binds to; every public property becomes a report column
	/// through EmployeeCollection.
	/// </summary>
	public class Employee
	{
		#region Fields

		private Department department;
		/// <summary>
		/// Starts as an empty collection so Phones is never null unless a caller assigns null.
		/// </summary>
		private PhoneCollection phones = new PhoneCollection();
		private string employeeName = "";
		private string email = "";

		#endregion	
	
		#region Properties

		/// <summary>
		/// Gets or sets a Department.
		/// </summary>
		public Department Department
		{
			get{return department;}
			set{department = value;}
		}

		/// <summary>
		/// Gets or sets an Employee name.
		/// </summary>
		public string EmployeeName
		{
			get{return employeeName;}
			set{employeeName = value;}
		}

		/// <summary>
		/// Setting this replaces the whole collection, so earlier references to the old one stop
		/// tracking the employee.
		/// </summary>
		public PhoneCollection Phones
		{
			get{return phones;}
			set{phones = value;}
		}

		/// <summary>
		/// Gets or sets an Email address.
		/// </summary>
		public string Email
		{
			get{return email;}
			set{email = value;}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Arguments are stored as given; a null name or email overrides the empty-string defaults.
		/// </summary>
		public Employee(
			Department department,
			string employeeName,
			string email)
		{
			this.department = department;
			this.employeeName = employeeName;
			this.email = email;
		}

		#endregion
	}

	#endregion
}
