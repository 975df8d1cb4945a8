/*
 * Checks the string and hash helpers of CDataAccess and CommonLibrary directly, then two SQLite
 * helpers against the database from LocalData.Fresh. The generated-password test changes the
 * static MinimumPasswordLength and reloads the app settings in finally, so later tests see the
 * configured value again. Test parallelization is off for the assembly, so no other test touches
 * that static at the same time.
 */
namespace TaldaFen.Tests;

/// <summary>
/// The rules under the jobs: role and site-id strings, password hash and generated passwords,
/// UpdateSqlLite and the saved company and site.
/// </summary>
public class RulesTests
{
    [Fact]
    public void User_roles_keep_one_role_a_site()
    {
        // A null roles string is a valid starting point.
        string roles = CDataAccess.AddToUserRoles(null, new DallevikUserRole { SiteId = "s1", IsManager = false });
        roles = CDataAccess.AddToUserRoles(roles, new DallevikUserRole { SiteId = "s2", IsManager = false });
        // Adding s1 again with IsManager true keeps one entry for s1 carrying the later flag, so
        // two entries remain and s1 is a manager.
        roles = CDataAccess.AddToUserRoles(roles, new DallevikUserRole { SiteId = "s1", IsManager = true });

        List<DallevikUserRole> list = CDataAccess.ConvertStringToUserRoles(roles);
        Assert.Equal(2, list.Count);
        Assert.True(list.Single(x => x.SiteId == "s1").IsManager);

        // Deleting s1 leaves only the s2 entry.
        list = CDataAccess.ConvertStringToUserRoles(CDataAccess.DeleteFromUserRoles(roles, "s1"));
        Assert.Equal("s2", list.Single().SiteId);
        Assert.Empty(CDataAccess.ConvertStringToUserRoles(""));
    }

    [Fact]
    public void Site_ids_are_listed_once_and_added_once()
    {
        // " a,b,,a " is trimmed, the empty item dropped and the second a removed, giving a then b.
        Assert.Equal(new[] { "a", "b" }, CDataAccess.ConvertStringToSiteIds(" a,b,,a "));
        Assert.Empty(CDataAccess.ConvertStringToSiteIds(null));
        // Adding c gives "a,b,c"; adding b again leaves that unchanged.
        Assert.Equal("a,b,c", CDataAccess.AddToSiteIds(CDataAccess.AddToSiteIds("a,b", "c"), "b"));
    }

    [Fact]
    public void Password_hash_is_md5_of_password_and_salt()
    {
        // Pins the hash of one password and salt pair; the next line shows a one-letter salt
        // change alters it.
        Assert.Equal("e80b5017098950fc58aad83c8c14978e", CommonLibrary.GetMd5HashedString("abc", "def"));
        Assert.NotEqual(CommonLibrary.GetMd5HashedString("abc", "def"), CommonLibrary.GetMd5HashedString("abc", "deg"));
    }

    [Fact]
    public void Generated_password_meets_the_minimum_length_and_special_characters()
    {
        CDataAccess.ReadAllAppSettings(App.Configuration);
        // Set above the requested length of 8; every result must come out at exactly 12, so the
        // minimum wins over a shorter request.
        CDataAccess.MinimumPasswordLength = 12;
        try
        {
            // Fifty rounds because each password is random and one round could meet the rules by
            // chance.
            for (int i = 0; i < 50; i++)
            {
                string password = CDataAccess.GeneratePassword(8, true, true, true, true);
                Assert.Equal(12, password.Length);
                Assert.Contains(CDataAccess.PasswordSpecialChars, x => password.Contains(x));
                Assert.Contains(password, char.IsDigit);
                Assert.Contains(password, char.IsUpper);
                Assert.Contains(password, char.IsLower);
            }
        }
        finally
        {
            // Reloads the settings so MinimumPasswordLength goes back to its configured value even
            // when an assert fails.
            CDataAccess.ReadAllAppSettings(App.Configuration);
        }
    }

    [Fact]
    public void UpdateSqlLite_replaces_the_row_with_the_same_id_and_inserts_a_new_one()
    {
        using SQLite.SQLiteConnection connection = LocalData.Fresh();
        // The operator row is replaced by id; "new-user" has no row and is inserted, so four
        // seeded users become five.
        CDataAccess.UpdateSqlLite(LocalData.OperatorId, new LocalDallevikUser { Id = LocalData.OperatorId, FullName = "Renamed" }, connection, App.Logger);
        CDataAccess.UpdateSqlLite("new-user", new LocalDallevikUser { Id = "new-user", FullName = "New" }, connection, App.Logger);

        Assert.Equal("Renamed", connection.Table<LocalDallevikUser>().Single(x => x.Id == LocalData.OperatorId).FullName);
        Assert.Equal(5, connection.Table<LocalDallevikUser>().Count());
    }

    [Fact]
    public void Current_company_and_site_come_from_the_saved_first_setup()
    {
        using SQLite.SQLiteConnection connection = LocalData.Fresh();
        // Returns true and fills CurrentCompanyId and CurrentSiteId from the saved
        // LocalDallevikIds row; with that row deleted it returns false.
        Assert.True(CDataAccess.GetCurrentCompanyIdAndSiteId(connection, App.Logger));
        Assert.Equal((LocalData.CompanyId, LocalData.SiteId), (CDataAccess.CurrentCompanyId, CDataAccess.CurrentSiteId));

        connection.DeleteAll<LocalDallevikIds>();
        Assert.False(CDataAccess.GetCurrentCompanyIdAndSiteId(connection, App.Logger));
    }
}
