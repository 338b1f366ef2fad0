/*
 * Holds the application's shared static state: the data folder and its file URI, the chosen
 * language with its resource managers, and the sorted list of persons stored in a binary file in
 * the user's documents folder. Initialize must run first, since it sets the paths that getPath,
 * getURI and the person file rely on, and Terminate saves the list and the language at exit.
 * Changes made through addPerson, removePerson or personUpdated re-sort where needed and rewrite
 * the whole file at once. The combo helpers fill and search WinForms combo boxes from the same
 * list.
 */
namespace Socio
{
    using System;
    using System.IO;
    using System.Collections;
    using System.Globalization;
    using System.Resources;
    using System.Reflection;
    using System.Windows.Forms;

    public class AppData
    {
		//should be called once at the application startup
		public static void Initialize()
		{
			//DB resides in the "My Documents" folder
			dbFileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "SocioNET.db");

			//where are the resources and data ?
            string  exePath = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath;
			dataPath = Path.GetDirectoryName(exePath);
			dataPath = Path.Combine(dataPath, "data");
			dataURI = "file://" + dataPath.Replace('\\', '/');

			//load current language from config file
			try
			{
				// If lang.cfg cannot be opened or read, the error is swallowed and language keeps
				// its "ru" default.
				using(StreamReader reader = new StreamReader(getPath("lang.cfg")))
				{
					language = reader.ReadLine();
				}
			}
			catch
			{
			}

			//load resources of selected culture ("ru" by default)
			LoadResources();
			
			// Persons load after LoadResources because a read failure takes its message title from
			// GetTextString, which needs textResources to be set.
			loadPersons();
		}

		//should be called at the application exit
		public static void Terminate()
		{
			// The list is written before the language; unlike savePersons, the lang.cfg write
			// below catches nothing, so an I/O error there reaches the caller.
			savePersons();

			//save current language to config file
			using(StreamWriter writer = new StreamWriter(getPath("lang.cfg"), false))
			{
				writer.WriteLine(language);
			}

			DestroyOutlookSession();
		}

		private static void CreateOutlookSession()
		{
		}

		private static void DestroyOutlookSession()
		{
		}

		public static String Language
		{
			get { return language; }
			// Setting the language saves it to lang.cfg at once and rebuilds the resource
			// managers; controls already built keep the text they were given.
			set
			{ 
				language = value;
				using(StreamWriter writer = new StreamWriter(getPath("lang.cfg"), false))
				{
					writer.WriteLine(language); 
				}
				LoadResources();
			}
		}

		public static ResourceManager Resources
		{
			get { return resources; }
		}

		public static ResourceManager TextResources
		{
			get { return textResources; }
		}

		public static int PersonsCount
		{
			get { return persons.Count; }
		}

		/// <summary>
		/// Returns null rather than throwing for an index outside 0..Count-1.
		/// </summary>
		public static PersonItem Person(int idx)
		{
			if(idx >= 0 && idx < persons.Count)
				return (PersonItem)persons[idx];
			return null;
		}

		/// <summary>
		/// Returns the shared list itself, so additions or edits made through it are neither sorted
		/// nor saved until personUpdated or savePersons is called.
		/// </summary>
		public static ArrayList Persons
		{
			get { return persons; }
		}

		public static String DataPath
		{
			get { return dataPath; }
		}

		/// <summary>
		/// Every lookup helper below passes culture explicitly, so changing it here switches all
		/// later GetString and GetObject results without touching the thread's UI culture.
		/// </summary>
		private static void LoadResources()
		{
			culture = new CultureInfo(language);
			resources = new ResourceManager("Socio.Controls", Assembly.GetExecutingAssembly());
			textResources = new ResourceManager("Socio.Strings", Assembly.GetExecutingAssembly());
		}

		public static object GetObject(ResourceManager manager, string name)
		{
			return manager.GetObject(name, culture);
		}

		public static String GetString(ResourceManager manager, string name)
		{
			return manager.GetString(name, culture);
		}

		public static String GetTextString(string name)
		{
			return textResources.GetString(name, culture);
		}

		public static String GetResString(string name)
		{
			return resources.GetString(name, culture);
		}

		public static object GetResObject(string name)
		{
			return resources.GetObject(name, culture);
		}

		public static string getPath(string fileName)
		{
			return Path.Combine(dataPath, fileName);
		}

		public static Uri getURI(string htmlName)
		{
			// The file name comes from the localized string table, so each language can map the
			// same key to its own HTML page under the data folder.
			return new Uri(dataURI + "/" + GetTextString(htmlName));
		}

		public static void loadPersons()
		{
			if(File.Exists(dbFileName))
			{
				BinaryReader reader = null;
				try
				{
					reader = new BinaryReader(File.OpenRead(dbFileName));
					persons.Clear();
					// An empty file gives an empty list; otherwise the layout is a 32-bit count
					// followed by that many PersonItem records.
					if(reader.PeekChar() != -1)
					{
						int count = reader.ReadInt32();
						persons.Capacity = count;
						for(int i=0; i<count; i++)
						{
							PersonItem person = new PersonItem();
							person.Load(reader);
							persons.Add(person);
						}
						// The list is sorted again on load, so positions match the order the combo
						// boxes show.
						sortPersons();
					}
				}
				catch(SystemException e)
				{
					// On any read failure the whole list is cleared, so partial data is never
					// kept; a file that opened but could not be read is first copied aside, as the
					// next save overwrites it.
					persons.Clear();
					if(reader != null)
						File.Copy(dbFileName, dbFileName + ".bak", true);
					MessageBox.Show(String.Format("{0}: {1} - {2}", dbFileName, e.GetType(), e.Message), GetTextString("FileReadError"));
				}
				finally
				{
					if(reader != null)
						reader.Close();
				}
			}
		}

		public static void savePersons()
		{
			BinaryWriter	writer = null;
			try
			{
				// FileMode.Create truncates any existing file, so the whole list is written each
				// time; a failure is shown to the user and is not rethrown.
				writer = new BinaryWriter(File.Open(dbFileName, FileMode.Create));
				int count = persons.Count;
				writer.Write(count);
				for(int i=0; i<count; i++)
				{
					PersonItem person = (PersonItem)persons[i];
					person.Save(writer);
				}
			}
			catch(SystemException e)
			{
				MessageBox.Show(String.Format("{0}: {1} - {2}", dbFileName, e.GetType(), e.Message), GetTextString("FileWriteError"));
			}
			finally
			{
				if(writer != null)
					writer.Close();
			}
		}

		public static void sortPersons()
		{
			// CaseInsensitiveComparer falls back to each item's IComparable for objects that are
			// not strings, so this orders persons through PersonItem.CompareTo, that is by name
			// ignoring case.
			persons.Sort(new CaseInsensitiveComparer());
		}

		public static int addPerson(PersonItem person)
		{
			persons.Add(person);
			sortPersons();
			savePersons();
			// The index is read after sorting, and IndexOf finds this exact object, since
			// PersonItem does not override Equals.
			return persons.IndexOf(person);
		}

		/// <summary>
		/// Returns the index of the first name that matches ignoring case, or -1 when none does.
		/// </summary>
		public static int indexOfPerson(string name)
		{
			for(int i=0; i<persons.Count; i++)
			{
				PersonItem person = (PersonItem)persons[i];
				if(String.Compare(person.Name, name, true) == 0)
					return i;
			}
			return -1;
		}

		public static void removePerson(int idx)
		{
			persons.RemoveAt(idx);
			savePersons();
		}

		public static void removePerson(string name)
		{
			// Only the first match is removed; the break is needed because changing the list
			// invalidates the foreach enumerator.
			foreach(PersonItem person in persons)
			{
				if(String.Compare(person.Name, name, true) == 0)
				{
					persons.Remove(person);
					savePersons();
					break;
				}
			}
		}

		public static void personUpdated(PersonItem person)
		{
			// Re-sorts because the edit may have changed the name, then saves the whole list.
			sortPersons();
			savePersons();
		}

		public static void fillPersonsCombo(ComboBox combo)
		{
			combo.Items.Clear();
			// One entry per person in list order, so a combo index equals the matching index into
			// persons.
			foreach(PersonItem person in persons)
			{
				combo.Items.Add(String.Format("{0} - {1}", person.Name, SocioBase.TypeShort(person.Type)));
			}
		}

		public static void fillCategoriesCombo(ComboBox combo)
		{
			combo.Items.Clear();
			combo.Items.Add(GetTextString("AllCategories"));
			// Each category is added once, ignoring case, and the first spelling wins: "Work",
			// "work", "Home" give the all-categories entry, "Work", "Home". Empty categories are
			// skipped, and a category equal to the all-categories text is not added again.
			foreach(PersonItem person in persons)
			{
				if(person.Category.Length > 0)
				{
					bool fAdd = false;
					foreach(String str in combo.Items)
					{
						if(String.Compare(str, person.Category, true) == 0)
						{
							fAdd = true;
							break;
						}
					}
					if(!fAdd)
					{
						combo.Items.Add(person.Category);
					}
				}
			}
		}

		public static int findComboString(ComboBox combo, string str, bool ignoreCase)
		{
			for(int i=0; i<combo.Items.Count; i++)
			{
				String temp = (String)combo.Items[i];
				if(String.Compare(temp, str, ignoreCase) == 0)
					return i;
			}
			return -1;
		}

		public static bool selectComboString(ComboBox combo, string str, bool ignoreCase)
		{
			for(int i=0; i<combo.Items.Count; i++)
			{
				String temp = (String)combo.Items[i];
				if(String.Compare(temp, str, ignoreCase) == 0)
				{
					combo.SelectedIndex = i;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Kept sorted by name after each load, add and update.
		/// </summary>
		static ArrayList		persons = new ArrayList();

		static string			language = "ru";
		static ResourceManager	resources;
		static ResourceManager	textResources;
		static CultureInfo		culture;
		static string			dataPath;
		static string			dataURI;
		static string			dbFileName;
    }
}
