/*
 * Saves and loads the profile as XML with a DataContractSerializer for Profile, in a "Dravadex"
 * folder under the user's application-data directory. Save writes to the given file name,
 * profile.xml by default. Load returns a new default Profile when reading fails.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Xml;

namespace Dravadex.Model.Settings
{
  internal static class ProfileSerializer
  {
    private const string DefaultFilename = "profile.xml";
    private const string ApplicationSettingsFolderName = "Dravadex";

    public static DirectoryInfo SettingsDirectory
    {
      get { return new DirectoryInfo ( Path.Combine ( System.Environment.GetFolderPath ( System.Environment.SpecialFolder.ApplicationData ), ApplicationSettingsFolderName ) ); }
    }

    public static void Save ( IProfile settingsObject, string fileName = DefaultFilename )
    {
      // Does nothing if the folder already exists. It is needed on the first save, before the file
      // can be opened.
      SettingsDirectory.Create ();
      var path = Path.Combine ( SettingsDirectory.FullName, fileName );

      // FileMode.Create overwrites an existing file, truncating it first.
      using ( var stream = new FileStream ( path, FileMode.Create ) )
      {
        var serializer = GetSerializer ();
        serializer.WriteObject ( stream, settingsObject );
      }
    }

    public static IProfile Load ( string fileName = DefaultFilename )
    {
      var path = Path.Combine ( SettingsDirectory.FullName, fileName );
      try
      {
        using ( var stream = File.OpenRead ( path ) )
        {
          return (IProfile) GetSerializer ().ReadObject ( stream );
        }
      }
      catch ( XmlException )
      {
        return new Profile ();
      }
      catch ( SerializationException )
      {
        return new Profile ();
      }
      catch ( IOException )
      {
        // Also covers a missing file or folder, since those exceptions derive from IOException.
        return new Profile ();
      }
    }

    private static DataContractSerializer GetSerializer ()
    {
      return new DataContractSerializer ( typeof ( Profile ) );
    }
  }
}
