namespace Eltalor.Div.Client
{
    /// <summary>
    /// Plain holder for an owner's code, title, first name and surname.
    /// </summary>
    public class Owner
    {
        public string Code { get; set; }
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string Surname { get; set; }
    }
}
