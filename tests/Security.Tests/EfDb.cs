using Lorlarex.Data;
using Lorlarex.InteropUC.Controllers;

namespace Security.Tests
{
    /// <summary>Opens LorlarexEntities the way the screens get it, through CommonController.</summary>
    static class EfDb
    {
        public static LorlarexEntities Open()
            => new CommonController().getLorlarexEntitiesObject(TestDb.User, TestDb.Password, TestDb.Server, TestDb.Database);
    }
}
