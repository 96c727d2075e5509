using System.Collections.Generic;
using Velraren.SignIn.LocalFaceEngine.Models;

namespace Velraren.SignIn.LocalFaceEngine
{
    /// <summary>
    /// Store of the persons the local face engine identifies; GetPerson gives null for an unknown
    /// person.
    /// </summary>
    public interface ILocalPersonRepository
    {
        void DeletePerson(Person person);

        void DeletePerson(string groupId, string personId);

        void SavePerson(Person person);

        List<Person> GetAllPersons();

        List<Person> GetPersons(string groupId);

        Person GetPerson(string groupId, string personId);
    }
}
