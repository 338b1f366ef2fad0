/*
 * Holds one tested person's record and its binary form. Save writes the name, the type as an
 * integer, the date as six integers down to the second, the test results, precision, category and
 * notes, and Load reads them back in that same order. CompareTo orders persons by name, ignoring
 * case.
 */
namespace Socio
{
	using System;
	using System.IO;

	public class PersonItem : System.IComparable
	{
		public PersonItem()
		{
			Name		= "";
			Type		= SocioType.EIE;
			Date		= DateTime.Now;
			TestRes		= new ResultScale();
			Precision	= 0;
			Category	= "";
			Notes		= "";
		}

		public PersonItem(PersonItem b)
		{
			Name		= b.Name;
			Type		= b.Type;
			// The date is copied only to the second, the same precision that Save and Load keep.
			Date		= new DateTime(b.Date.Year, 
									   b.Date.Month,
									   b.Date.Day,
									   b.Date.Hour,
									   b.Date.Minute,
									   b.Date.Second);
			// A new ResultScale is built from the original's instead of sharing the same
			// reference.
			TestRes		= new ResultScale(b.TestRes);
			Precision	= b.Precision;
			Category	= b.Category;
			Notes		= b.Notes;
		}

		//the IComparable interface implementation (for the ArrayList.Sort method)
		public int CompareTo(object obj)
		{
			if(obj is PersonItem)
			{
				PersonItem	temp = (PersonItem)obj;
				return String.Compare(Name, temp.Name, true);
			}
			// Any other argument, including null, throws, so a list holding anything but
			// PersonItem objects cannot be sorted.
			throw new System.ArgumentException("object is not a PersonItem");
		}

		//creating from file
		public void Load(BinaryReader reader)
		{
			// The read order must match Save exactly, since the format has no field tags, only the
			// length prefixes of the strings.
			Name = reader.ReadString();
			Type = (SocioType)reader.ReadInt32();
			int year	= reader.ReadInt32();
			int month	= reader.ReadInt32();
			int day		= reader.ReadInt32();
			int hour	= reader.ReadInt32();
			int minute	= reader.ReadInt32();
			int second	= reader.ReadInt32();
			Date = new DateTime(year, month, day, hour, minute, second);

			TestRes = new ResultScale();
			TestRes.Load(reader);

			Precision = reader.ReadInt32();
			Category = reader.ReadString();
			Notes = reader.ReadString();
		}

		//writing to file
		public void Save(BinaryWriter writer)
		{
			writer.Write(Name);
			writer.Write((int)Type);
			writer.Write(Date.Year);
			writer.Write(Date.Month);
			writer.Write(Date.Day);
			writer.Write(Date.Hour);
			writer.Write(Date.Minute);
			writer.Write(Date.Second);

			TestRes.Save(writer);

			writer.Write(Precision);
			writer.Write(Category);
			writer.Write(Notes);
		}

		public	String			Name;
		public	SocioType		Type;
		public	DateTime		Date;
		public	ResultScale		TestRes;
		public	int				Precision;
		public	String			Category;
		public	String			Notes;
	}//class PersonItem
}//namespace Socio
