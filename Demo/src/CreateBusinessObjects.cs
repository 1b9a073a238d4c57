/*
 * Builds fixed sample data for the demo: two companies with one department each, seven employees
 * split four and three over those departments, and one to three phones per employee. GetEmployees
 * returns the full collection, while GetEmployee returns one separate employee.
 */
using System.Windows.Forms;

namespace Demo
{
	#region CreateBusinessObjects

	public sealed class CreateBusinessObjects
	{
		#region Methods

		/// <summary>
		/// Every call builds new objects. The first four employees hold the same department1
		/// instance, so changing that Department through one of them shows on all four.
		/// </summary>
		public static EmployeeCollection GetEmployees()
		{
			EmployeeCollection employees = new EmployeeCollection();

			Company company1 = new Company("Company1");
			Company company2 = new Company("Company2");
			
			Department department1 = new Department(company1, "Sales Department");
			Department department2 = new Department(company2, "Store Department");

			Employee employee = new Employee(department1, "Nicholas", "Nicholas@company1.com");
			employee.Phones.Add(new Phone("(206) 555-9857"));
			employee.Phones.Add(new Phone("(206) 555-6546"));
			employee.Phones.Add(new Phone("(206) 555-7651"));
			employees.Add(employee);

			employee = new Employee(department1, "Margaret", "Margaret@company1.com");
			employee.Phones.Add(new Phone("(206) 555-4546"));
			employee.Phones.Add(new Phone("(206) 555-0110"));
			employees.Add(employee);

			employee = new Employee(department1, "Janet", "Janet@company1.com");
			employee.Phones.Add(new Phone("(206) 555-5462"));
			employee.Phones.Add(new Phone("(206) 555-8400"));
			employee.Phones.Add(new Phone("(206) 555-9842"));
			employees.Add(employee);

			employee = new Employee(department1, "Laura", "Laura@company1.com");
			employee.Phones.Add(new Phone("(206) 555-0022"));
			employees.Add(employee);

			employee = new Employee(department2, "Mark", "Mark@company2.com");
			employee.Phones.Add(new Phone("(206) 555-9980"));
			employee.Phones.Add(new Phone("(206) 555-5567"));
			employees.Add(employee);

			employee = new Employee(department2, "Michael", "Michael@company2.com");
			employee.Phones.Add(new Phone("(206) 555-5642"));
			employees.Add(employee);

			employee = new Employee(department2, "Thomas", "Thomas@company2.com");
			employee.Phones.Add(new Phone("(206) 555-8949"));
			employees.Add(employee);

			return employees;
		}
		
		/// <summary>
		/// Builds its own Company and Department, so the result shares no objects with the output
		/// of GetEmployees, and its Phones collection starts empty.
		/// </summary>
		public static Employee GetEmployee()
		{
			return new Employee(new Department(new Company("Company1"), 
				"Sales Department"), "Nicholas", "Nicholas@company1.com");
		}
		#endregion	
	}

	#endregion
}
