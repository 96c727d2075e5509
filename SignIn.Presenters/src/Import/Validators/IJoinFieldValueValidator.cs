/*
 * Contract that checks a join and names the fields it validates.
 */
using SignIn.Entity;

namespace SignIn.Presenters.Import.Validators
{
    public interface IJoinFieldValueValidator
    {
        bool Validate(CLEventUserJoin join);

        string[] ValidFieldNames { get; }
    }
}
