/*
 * Typed CollectionBase of Phone objects that backs each Employee's Phones. Contains, IndexOf and
 * Remove match items through Equals.
 */
using System;
using System.Collections;

namespace Demo
{
	#region PhoneCollection
	
	public class PhoneCollection : CollectionBase   
	{
		#region Methods

		public void Add(Phone phone)
		{
			List.Add(phone);
		}

		/// <summary>
		/// Goes through InnerList, which skips the OnInsert and OnValidate hooks that Add triggers.
		/// </summary>
		public void AddRange(Phone[] phone)
		{
			InnerList.AddRange(phone);
		}

		public bool Contains(Phone phone)
		{
			return List.Contains(phone);
		}

		public int IndexOf(Phone phone)
		{
			return List.IndexOf(phone);
		}

		public void Insert(int index, Phone phone)
		{
			List.Insert(index, phone);
		}

		public void Remove(Phone phone)
		{
			List.Remove(phone);
		}

		#endregion
	}

	#endregion   
}
