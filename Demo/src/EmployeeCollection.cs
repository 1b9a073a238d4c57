/*
 * Holds Employee objects in a CollectionBase and, through ITypedList, tells data-binding code
 * which columns to show by describing Employee's public properties. The typed methods forward to
 * the base list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection; 

namespace Demo
{
	#region EmployeeCollection

	public class EmployeeCollection : CollectionBase, ITypedList
	{

		#region Methods

		/// <summary>
		/// Makes one EmployeePropertyDescriptor per public Employee property, four in all:
		/// Department, EmployeeName, Phones and Email. listAccessors is not read, so every accessor
		/// path gets the same set.
		/// </summary>
		PropertyDescriptorCollection ITypedList.GetItemProperties(PropertyDescriptor[] listAccessors)
		{
			// Create a collection of property descriptors 
			PropertyInfo[] displayProperties = typeof (Employee).GetProperties();
			PropertyDescriptor[] ret = new PropertyDescriptor[displayProperties.Length];
			int i = 0;
			foreach (PropertyInfo item in displayProperties)
				ret[i++] = new EmployeePropertyDescriptor(item.Name);
			
			// Return the collection of property descriptors 
			return new PropertyDescriptorCollection(ret);
		}

		string ITypedList.GetListName(PropertyDescriptor[] listAccessors)
		{
			return "EmployeesCollection";
		}

		public void Add(Employee employee)
		{
			List.Add(employee);
		}
			
		/// <summary>
		/// Writes to InnerList, so CollectionBase's OnInsert and OnValidate hooks do not run,
		/// unlike in Add.
		/// </summary>
		public void AddRange(Employee[] employees)
		{
			InnerList.AddRange(employees);
		}
			
		public bool Contains(Employee employee)
		{
			return List.Contains(employee);
		}
			
		public int IndexOf(Employee employee)
		{
			return List.IndexOf(employee);
		}
			
		public void Insert(int index, Employee employee)
		{
			List.Insert(index, employee);
		}
			
		public void Remove(Employee employee)
		{
			List.Remove(employee);
		}
			
		#endregion
	}

	#endregion
}
