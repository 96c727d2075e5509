/*
 * Stores each person as a UTF-8 JSON file in a FaceRepository folder under the application base
 * directory, with one subfolder per group id and one file per person id. Saving serializes the
 * whole Person with Json.NET and overwrites any earlier file. Reading walks the group folders and
 * deserializes each JSON file back, and deleting removes only the person's file.
 */
using Velraren.SignIn.LocalFaceEngine.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
namespace Velraren.SignIn.LocalFaceEngine
{
    sealed class JsonFileLocalPersonRepository : ILocalPersonRepository
    {
        private static readonly string FaceRepositoryDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FaceRepository");
        private const string JsonFileExtension = ".json";

        public JsonFileLocalPersonRepository()
        {
            // The root folder is created on construction so that GetAllPersons can enumerate it;
            // group folders are created when a person is saved.
            if (!Directory.Exists(FaceRepositoryDirectory))
            {
                Directory.CreateDirectory(FaceRepositoryDirectory);
            }
        }

        private string GetPersonRepositoryJsonFileFullPath(Person person)
        {
            return GetPersonRepositoryJsonFileFullPath(person.GroupId, person.PersonId);
        }

        private string GetPersonRepositoryJsonFileFullPath(string groupId, string personId)
        {
            string jsonFile = personId + JsonFileExtension;
            // Example: group "g1" and person "p7" give FaceRepository/g1/p7.json under the
            // application base directory.
            return Path.Combine(Path.Combine(FaceRepositoryDirectory, groupId), jsonFile);
        }

        public void DeletePerson(Person person)
        {
            var fullName = GetPersonRepositoryJsonFileFullPath(person);
            // A missing file is a no-op, and the group folder is left in place even when it
            // becomes empty.
            if (File.Exists(fullName))
                File.Delete(fullName);
        }

        public void DeletePerson(string groupId, string personId)
        {
            var fullName = GetPersonRepositoryJsonFileFullPath(groupId, personId);
            if (File.Exists(fullName))
                File.Delete(fullName);
        }

        public void SavePerson(Person person)
        {
            var fullName = GetPersonRepositoryJsonFileFullPath(person);
            // CreateDirectory does nothing when the group folder already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(fullName));
            var personJson = Newtonsoft.Json.JsonConvert.SerializeObject(person);
            // Passing false means overwrite, so saving again replaces the previous JSON entirely.
            using (StreamWriter sw = new StreamWriter(fullName, false, Encoding.UTF8))
            {
                sw.Write(personJson);
                sw.Flush();
            }
        }
        public List<Person> GetAllPersons()
        {
            List<Person> list = new List<Person>();

            var diPath = new DirectoryInfo(FaceRepositoryDirectory);
            // Every subfolder name is taken as a group id; files placed directly in the root are
            // not read.
            var diArr = diPath.GetDirectories();
            foreach (var dri in diArr)
            {
                var groupId = dri.Name;
                var personList = GetPersons(groupId);
                list.AddRange(personList);
            }
            return list;
        }

        public List<Person> GetPersons(string groupId)
        {
            List<Person> list = new List<Person>();
            var dirPath = Path.Combine(FaceRepositoryDirectory, groupId);
            if (Directory.Exists(dirPath))
            {
                var diPath = new DirectoryInfo(dirPath);
                // Extension matching ignores case, so .JSON files load too; subfolders inside a
                // group are not searched.
                var fiArr = diPath.GetFiles("*.*", SearchOption.TopDirectoryOnly).Where(t => t.Extension.Equals(JsonFileExtension, StringComparison.OrdinalIgnoreCase));
                foreach (var fi in fiArr)
                {
                    try
                    {
                        var person = GetPersonFromJsonFile(fi.FullName);
                        list.Add(person);
                    }
                    catch (Exception ex)
                    {
                        // A file that cannot be read or parsed is written to the console and
                        // skipped, so the returned list can be partial.
                        Console.WriteLine(ex);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 从Json文件读取个人
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        private Person GetPersonFromJsonFile(string file)
        {
            var json = File.ReadAllText(file, Encoding.UTF8);
            return JsonConvert.DeserializeObject<Person>(json);
        }

        /// <summary>
        /// Null when the person's file is missing.
        /// </summary>
        public Person GetPerson(string groupId, string personId)
        {
            var fullName = GetPersonRepositoryJsonFileFullPath(groupId, personId);
            if (!File.Exists(fullName))
                return null;
            // Unlike GetPersons, read or parse errors here reach the caller.
            return GetPersonFromJsonFile(fullName);
        }
    }
}
