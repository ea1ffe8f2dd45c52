namespace Lorlarex.Win
{
    /// <summary>A page of the configuration form.</summary>
    public interface IBasePanel
    {
        /// <summary>Lets administrators edit the page's shared settings.</summary>
        void SetAdminPriviliges(bool isAdmin);
    }
}
