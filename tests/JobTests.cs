/*
 * Drives the running site over HTTP through Page and checks the stored results by querying MariaDB
 * through Db. Each test chains the steps a browser would take: get a page, post its form by a
 * button's caption, then follow the redirect in Location. It asserts both where the redirect
 * points and which rows were written. Names carry Tag so that repeated runs against one database
 * don't collide. Several tests share one group and one signed-in user, created lazily the first
 * time they are needed.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using Xunit;

// One test a job through the started site, then the error paths the jobs rest on.
public class JobTests
{
    /// <summary>
    /// Taken once per run from the clock's ticks and appended to every group, user, service and
    /// tender name, so lookups by name such as AddGroup's find only this run's row.
    /// </summary>
    static readonly string Tag = DateTime.Now.Ticks.ToString();
    /// <summary>
    /// Lazy makes the shared group and user at most once per run, on first use. The group id it
    /// returns is the owner that the service, tender, vote process and server checks compare
    /// against.
    /// </summary>
    static readonly Lazy<(string Name, int Group)> User = new Lazy<(string, int)>(() =>
    {
        int group = AddGroup("Group" + Tag).Group;
        AddUser(group, "user" + Tag);
        return ("user" + Tag, group);
    });

    /// <summary>
    /// Posts the form, then reads the new id back by name; Scalar calls Single, so two groups with
    /// the same name would throw here.
    /// </summary>
    static (Page Page, int Group) AddGroup(string name)
    {
        // The value posted for DropDownList1 is what the stored GroupEnum is later expected to be
        // (2, in AddGroupStoresItAndClearsTheBoxes).
        var page = Page.Get("AddGroup.aspx").Post("Add", ("TextBox1", name), ("TextBox2", "About " + name), ("DropDownList1", "2"));
        return (page, Convert.ToInt32(Db.Scalar("select GroupID from [Group] where GroupName=@p0", name)));
    }

    /// <summary>
    /// The password is typed into two boxes; it is "secret", the default that SignIn sends.
    /// </summary>
    static Page AddUser(int group, string name) =>
        Page.Get("AddEgovUser.aspx").Post("Add", ("DropDownList1", group.ToString()), ("TextBox1", name), ("TextBox2", "secret"), ("TextBox3", "secret"));

    /// <summary>
    /// The password box's name differs from page to page, so each caller passes it as the page
    /// names it.
    /// </summary>
    static Page SignIn(string page, string passwordBox, string password = "secret") =>
        Page.Get(page).Post("Sign in", ("txtUserName", User.Value.Name), (passwordBox, password));

    /// <summary>
    /// Signs in, follows to the next step and posts the property count, then follows again to a
    /// page with one item control per property. Its boxes are named "Service Property i$txtItem":
    /// two properties give indexes 0 and 1. The service id is read from that page's txtServiceID
    /// box before inserting.
    /// </summary>
    static int AddService(params string[] properties)
    {
        var w2 = SignIn("AddServiceW0.aspx", "txtPasssword").Follow()
            .Post("Next", ("ServiceName", "Passport" + Tag), ("ServiceDesc", "A new passport"), ("ddlServiceType", "2"), ("txtNumber", properties.Length.ToString())).Follow();
        // The caption's spaces must match exactly, because Post finds the submit button by its
        // value.
        var done = w2.Post("  Insert   ", properties.Select((p, i) => ("Service Property " + i + "$txtItem", p)).ToArray());
        Assert.Equal("/AddServiceW3.aspx", done.Location);
        return int.Parse(w2.Box("txtServiceID"));
    }

    static int OpenVoteProcess()
    {
        // The shared group's id goes in Output1; the redirect after Open leads to a page whose
        // txtVoteProcessID box holds the new process id.
        var page = Page.Get("AddVoteProcess1.aspx?Output1=" + User.Value.Group)
            .Post("Open", ("txtVoteProcessName", "Election" + Tag), ("txtVoteProcessDesc", "City council"), ("txtStartDate", "2027-01-01"), ("txtEndDate", "2027-01-31"));
        return int.Parse(page.Follow().Box("txtVoteProcessID"));
    }

    [Fact]
    public void HubReachesEveryStartAndCancelReturnsToIt()
    {
        var hub = Page.Get("ControlPanel.htm");
        // Every href on the hub is collected; the test expects exactly seven, each answering 200
        // OK.
        var links = System.Text.RegularExpressions.Regex.Matches(hub.Html, "href=\"([^\"]+)\"").Select(m => m.Groups[1].Value).ToList();
        Assert.Equal(7, links.Count);
        Assert.All(links, link => Assert.Equal(HttpStatusCode.OK, Page.Get(link).Status));
        Assert.Equal("/ControlPanel.htm", Page.Get("AddTender_step0.aspx").Post("Cancel").Location);
    }

    [Fact]
    public void AddGroupStoresItAndClearsTheBoxes()
    {
        var (page, group) = AddGroup("Health" + Tag);
        Assert.Equal(new object[] { "About Health" + Tag, 2 }, Db.Rows("select Groupdesc, GroupEnum from [Group] where GroupID=@p0", group).Single());
        // Concatenating the two boxes gives "" only when both are empty.
        Assert.Equal("", page.Box("TextBox1") + page.Box("TextBox2"));
    }

    [Fact]
    public void AddUserPicksAListedGroup()
    {
        int group = AddGroup("Transport" + Tag).Group;
        Assert.Contains(group.ToString(), Page.Get("AddEgovUser.aspx").Options());
        AddUser(group, "driver" + Tag);
        Assert.Equal(new object[] { "secret", group }, Db.Rows("select Password, GroupID from [user] where UserName=@p0", "driver" + Tag).Single());
    }

    [Fact]
    public void AddServiceStoresTheServiceAndOneItemAProperty()
    {
        int service = AddService("Full name", "Birth date");
        Assert.Equal(new object[] { User.Value.Group, "Passport" + Tag, 2 }, Db.Rows("select serviceownerid, servicename, servicetype from servicedp1 where serviceid=@p0", service).Single());
        Assert.Equal(new[] { "Full name", "Birth date" }, Db.Rows("select ServiceItemName from serviceitemdp1 where ServiceID=@p0 order by ServiceItemID", service).Select(r => r[0]));
        // Asking for the next step with a group id other than the signed-in user's (group + 1) is
        // expected to send the browser back to sign-in.
        Assert.Equal("/AddServiceW0.aspx", Page.Get("AddServiceW1.aspx?GroupID=" + (User.Value.Group + 1)).Location); // not the signed-in group
    }

    [Fact]
    public void AddTenderGoesOnWithItsId()
    {
        var page = SignIn("AddTender_step0.aspx", "txtPassword").Follow()
            .Post("Add", ("txtTenderName", "Bridge" + Tag), ("txtTenderDesc", "A river bridge"), ("txtStartDate", "2027-01-01"), ("txtEndDate", "2027-03-01"), ("txtTenderStart", "2027-02-01"), ("txtTenderMoney", "1500.25"));
        var tender = Db.Rows("select TenderID, TenderOwnerID, TenderMoney, TenderEndDate from tender where TenderName=@p0", "Bridge" + Tag).Single();
        Assert.Equal("/AddTender_step2.aspx?Output1=" + tender[0], page.Location);
        // Money and end date come back from MariaDB as decimal 1500.25 and a DateTime, not as the
        // text typed in.
        Assert.Equal(new object[] { User.Value.Group, 1500.25m, new DateTime(2027, 3, 1) }, tender.Skip(1));
        Assert.Equal("/AddTender_step0.aspx", Page.Get("AddTender_step1.aspx?GroupID=" + (User.Value.Group + 1)).Location);
    }

    [Fact]
    public void TenderResultsFilterByOverallAndShowABid()
    {
        // The tender is inserted directly, and its results and details by SQL, since no page in
        // these tests writes them.
        int tender = Convert.ToInt32(Db.Scalar("insert tender(TenderName) values(@p0); select last_insert_id()", "Road" + Tag));
        int good = tender + 500000, poor = tender + 500001; // bid ids apart from tender ids
        // The two bids score 80 and 40 overall; both are listed at first, and a filter of 50
        // leaves only the one with 80.
        Db.Rows("insert biddp1(BidID, TenderID) values(@p1, @p0), (@p2, @p0); insert tenderresult(TenderID, TenderName, BidID, Overall) values(@p0, 'Road', @p1, 80), (@p0, 'Road', @p2, 40)", tender, good, poor);
        // The detail row takes its TenderProcessID from the good bid's result row, so only that
        // bid has a "Price" line to show.
        Db.Rows("insert tenderresultdetails select TenderProcessID, 'Price', 90 from tenderresult where BidID=@p0", good);
        var page = Page.Get("TenderResult2.aspx?Output1=" + tender);
        Assert.Equal(new[] { good.ToString(), poor.ToString() }, page.Options());
        page = page.Post("Filter", ("txtPercent", "50"));
        Assert.Equal(new[] { good.ToString() }, page.Options());
        page = page.Post("Show", ("lbBids", good.ToString()));
        // Show redirects with the bid in Output1 and the tender in Output3.
        Assert.Equal("/TenderResult3.aspx?Output1=" + good + "&Output3=" + tender, page.Location);
        page = page.Follow();
        Assert.Contains("<td>Price</td><td>90</td>", page.Html);
        Assert.Equal("/TenderResult2.aspx?Output1=" + tender, page.Post("Back").Location);
    }

    [Fact]
    public void OpenVoteProcessComesBackWithItsId()
    {
        int process = OpenVoteProcess();
        // The end date is expected back as the text typed in, "2027-01-31", not as a DateTime.
        Assert.Equal(new object[] { "City council", User.Value.Group, "2027-01-31" }, Db.Rows("select VoteProcessDesc, VoteProcessOwnerID, VoteEnddate from voteprocess where ProcessID=@p0", process).Single());
    }

    [Fact]
    public void AddPartiesThenFinish()
    {
        int process = OpenVoteProcess();
        var page = Page.Get("AddVoteProcess2.aspx?Output2=" + process).Post("Add Party", ("txtpartyname", "Greens"), ("txtpartydesc", "Parks"));
        // Each Add Party redirects; following it before the second post makes the form's hidden
        // fields come from the fresh page.
        page = page.Follow().Post("Add Party", ("txtpartyname", "Blues"), ("txtpartydesc", "Ports")).Follow();
        Assert.Equal(new[] { "Greens", "Blues" }, Db.Rows("select PartyName from Party where VoteProcessID=@p0 order by PartyID", process).Select(r => r[0]));
        Assert.Equal("/AddVoteProcess3.aspx?Output2=" + process, page.Post("Finish").Location);
    }

    [Fact]
    public void AdminSignInShowsACopiedHomePage()
    {
        // three sign-ins within a second: two of them share the clock's second
        var pages = Enumerable.Range(0, 3).Select(i => SignIn("Admin2.aspx", "txtPassword")).ToArray();
        // Each successful admin sign-in redirects to a copied page under /temp/Home, whose name
        // follows Output1=.
        Assert.All(pages, page => Assert.StartsWith("/temp/Home", page.Location));
        Assert.Contains("Administrator's Home", pages[0].Follow().Html);
        var names = pages.Select(page => page.Location.Split("Output1=")[1]).ToArray();
        // All three copies must get different names even though two of them share a second.
        Assert.Equal(3, names.Distinct().Count());
        // pageregistry records which user each copied page belongs to; the last copy's row must
        // name the shared user.
        Assert.Equal(User.Value.Name, Db.Scalar("select UserName from pageregistry where PageValue=@p0", names[2]));
    }

    [Fact]
    public void RequestServiceStoresWhatWasTypedForEachItem()
    {
        int service = AddService("Full name", "City");
        var items = Db.Rows("select ServiceItemID from serviceitemdp1 where ServiceID=@p0 order by ServiceItemID", service).Select(r => r[0]).ToArray();
        // Output2 is the consumer id (4242) and Output3 the service. The page shows one box per
        // service item, each pre-filled with the item's name, indexed from 0.
        var page = Page.Get("ClientConsumeRequestService1_1.aspx?Output1=x&Output2=4242&Output3=" + service);
        Assert.Equal("Full name", page.Box("0$txtItem"));
        Assert.Equal("/default.htm", page.Post("  Insert   ", ("0$txtItem", "Sara Karimi"), ("1$txtItem", "Tabriz")).Location);
        // max(ID) takes this run's request, since earlier runs leave other requests for consumer
        // 4242.
        var consume = Db.Rows("select max(ID) from serviceconsume where ConsumerID=4242").Single()[0];
        // Each stored value is paired with its item's id, in item order: "Sara Karimi" with the
        // first item, "Tabriz" with the second.
        Assert.Equal(new[] { new object[] { items[0], "Sara Karimi" }, new object[] { items[1], "Tabriz" } },
            Db.Rows("select ServiceItemID, ServiceItemValue from ServiceConsumeProcessDetailsDP1 where ServiceConsumeID=@p0 order by ServiceItemID", consume));
    }

    [Fact]
    public void FillServiceTableWritesARowWithTheUnn()
    {
        string table = "birth" + Tag;
        // A service id between 900000 and 989999, varying with the clock.
        int service = 900000 + (int)(DateTime.Now.Ticks % 90000);
        int server = Convert.ToInt32(Db.Scalar("insert groupserver(servername, GroupID, DataSource) values('records', 1, 'records-db'); select last_insert_id()"));
        // The service is linked to a new server row, and a table named by Tag is created with an
        // UNN column and one more column for the page to fill.
        Db.Rows("insert egovobject values(@p0, @p1); insert ministryserver values(@p1, 'records', @p0); create table [" + table + "](UNN INT, ChildName VARCHAR(50))", service, server);
        var page = Page.Get("ClientConsumeRequestService3.aspx?Output1=" + table + "&Output2=777&Output3=" + service);
        // The page builds a box for each column, and the UNN box carries Output2 (777) read-only,
        // so only ChildName is posted.
        Assert.Contains("value=\"777\" readonly=\"ReadOnly\" name=\"UNN\"", page.Html);
        page.Post("Save", ("ChildName", "Dara"));
        Assert.Equal(new object[] { 777, "Dara" }, Db.Rows("select * from [" + table + "]").Single());
    }

    [Fact]
    public void AddServerUserForOneOfTheGroupsServers()
    {
        // A server in the shared group whose DataSource carries Tag, so that its option text is
        // unique on the page.
        int server = Convert.ToInt32(Db.Scalar("insert groupserver(servername, GroupID, DataSource) values('mail', @p0, @p1); select last_insert_id()", User.Value.Group, "mail-db" + Tag));
        var page = SignIn("AddServerUser0.aspx", "txtPassword");
        // A successful sign-in redirects with the user's group in Output1.
        Assert.Equal("/AddServerUsr.aspx?Output1=" + User.Value.Group, page.Location);
        page = page.Follow();
        Assert.Contains("<option value=\"" + server + "\">mail-db" + Tag + "</option>", page.Html);
        // Another group's id in Output1 sends the browser back to sign-in.
        Assert.Equal("/AddServerUser0.aspx", Page.Get("AddServerUsr.aspx?Output1=" + (User.Value.Group + 1)).Location);
        page.Post("Add", ("ddlServerName", server.ToString()), ("txtUserName", "postmaster" + Tag), ("txtPassword", "pw"));
        Assert.Equal(new object[] { server, "pw" }, Db.Rows("select serverid, password from serveruser where username=@p0", "postmaster" + Tag).Single());
    }

    [Theory]
    [InlineData("0", "", "/AddGroup.aspx")] // the area chosen already: no change to show
    [InlineData("1", "1", "/AddEgovUser.aspx")]
    [InlineData("2", "2", "/AddServiceW0.aspx")]
    [InlineData("3", "3", "/AddTender_step0.aspx")]
    [InlineData("4", "4", "/AddServerUser0.aspx")]
    public void AdminControlPanelGoesToTheArea(string area, string shown, string first)
    {
        // No button is posted; setting __EVENTTARGET to ddlExplore makes the postback count as the
        // dropdown's change, which fills txtExploreItem.
        var page = Page.Get("AdminControlPanel.aspx").Post(null, ("ddlExplore", area), ("__EVENTTARGET", "ddlExplore"));
        Assert.Equal(shown, page.Box("txtExploreItem"));
        // Go with the same area redirects to that area's first page.
        Assert.Equal(first, page.Post("Go", ("ddlExplore", area)).Location);
    }

    [Fact]
    public void WrongPasswordGetsNoFurther()
    {
        // A wrong password keeps the service sign-in on its own page with 200 OK, and the tender
        // and server-user sign-ins don't redirect.
        var service = SignIn("AddServiceW0.aspx", "txtPasssword", "wrong");
        Assert.Equal(HttpStatusCode.OK, service.Status);
        Assert.Contains("Add Service: sign in", service.Html);
        Assert.Null(SignIn("AddTender_step0.aspx", "txtPassword", "wrong").Location);
        Assert.Null(SignIn("AddServerUser0.aspx", "txtPassword", "wrong").Location);
        // The folder the admin copies go to, reached from the test's output folder; its file count
        // must not change when the admin sign-in fails.
        string temp = Path.Combine(AppContext.BaseDirectory, "..", "..", "src", "temp");
        int pages = Directory.GetFiles(temp).Length;
        var admin = SignIn("Admin2.aspx", "txtPassword", "wrong");
        Assert.Null(admin.Location);
        Assert.Equal(pages, Directory.GetFiles(temp).Length);
    }
}
