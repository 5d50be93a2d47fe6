namespace Welririx.Billing
{
	/// <summary>
	/// An employee; an empty one (key 0) when the record refers to none.
	/// </summary>
	public class Employee
	{
		public Employee(long p_lKey)
		{
			System.Data.DataRow row = Records.Load("EMPLOYEE", "EMPLOYEEKEY", p_lKey);
			EmployeeID = Records.Text(row, "EMPLOYEEID");
			Contact = new Contact(Records.Text(row, "FIRSTNAME"), Records.Text(row, "LASTNAME"));
		}

		public string EmployeeID { get; private set; }

		public Contact Contact { get; private set; }

		/// <summary>
		/// First and last name.
		/// </summary>
		public string Name
		{
			get { return (Contact.Identity.FirstName + " " + Contact.Identity.LastName).Trim(); }
		}
	}
}
