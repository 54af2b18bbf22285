/*
 * Runs the client HTTP service against a relay and checks its answers end to end. ServiceFixture
 * picks a free loopback port and starts a Relay on it. It then builds ServiceDomain inside a
 * second AppDomain, which recreates the database, points the HTTP-Web-Server option at the relay
 * and calls the service's protected OnStart by reflection. The fixture waits up to a minute for
 * the service's registration before any test runs. Tests send HttpHolder messages through
 * Relay.Forward, read the reply, and query the database through TestDb to confirm what a message
 * did or did not change.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceProcess;
using ClientHttpServer.Classes;
using MySql.Data.MySqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SelveLor.Classes.Database;
using Stubs.Relay;
using Xunit;

namespace Enterprise.Tests
{
    // The service 003_ClientHttpServer started as mono-service starts it (OnStart), on a database that 001
    // creates, dialling the relay stand-in that the option HTTP-Web-Server names; each message goes relay ->
    // service (its receive loop and HandleResponse) -> relay. The service runs in an AppDomain of its own, as in
    // its own process, so its statics (MySQLClass, GlobalVars) are not those of the tests of 001.
    public class ServiceFixture : IDisposable
    {
        /// <summary>
        /// The service's database and the one the assertions read through TestDb.Scalar are both
        /// this field, so they are always the same database.
        /// </summary>
        public static readonly string Database = TestDb.Own("selvelor_service_test");
        public readonly Relay Relay;
        /// <summary>
        /// The new domain is created with the current domain's setup, so it loads assemblies from
        /// the same base directory, while static fields of code loaded there stay separate from the
        /// test domain's.
        /// </summary>
        readonly AppDomain domain = AppDomain.CreateDomain("ClientHttpServer", null, AppDomain.CurrentDomain.SetupInformation);
        readonly ServiceDomain service;

        public ServiceFixture()
        {
            // Binding port 0 lets the operating system pick a free port; the listener is stopped
            // at once so the Relay can bind the same number.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            Relay = new Relay(port);
            // ServiceDomain derives from MarshalByRefObject, so this returns a proxy, and Start
            // and Stop run in the service's domain, where its statics live.
            service = (ServiceDomain)domain.CreateInstanceAndUnwrap(typeof(ServiceDomain).Assembly.FullName, typeof(ServiceDomain).FullName);
            // The ws URL becomes the option the service dials, so the Relay must already be
            // listening on this port.
            service.Start(Database, $"ws://127.0.0.1:{port}/");
            // Without waiting for registration, the first test could forward a message before the
            // service is connected.
            Assert.True(Relay.WaitForRegistration(60000), "the service did not register");
        }

        /// <summary>
        /// The registration JSON is parsed anew on each read, and Send takes its CustomerId as the
        /// default licence id.
        /// </summary>
        public HttpHolder Registration => JsonConvert.DeserializeObject<HttpHolder>(Relay.Registration);

        // Sends a message with the licence id that the service registered with, unless another is given.
        public HttpHolder Send(HttpOperationType type, string data, string customerId = null)
        {
            // UserId is always 1. A null customerId means the registered licence id is used, and
            // any other value sends the message under a different licence.
            var message = new HttpHolder { CustomerId = customerId ?? Registration.CustomerId, UserId = 1, HttpOperationType = type, Data = data };
            return JsonConvert.DeserializeObject<HttpHolder>(Relay.Forward(JsonConvert.SerializeObject(message)));
        }

        public void Dispose()
        {
            // The service is stopped before the relay it is connected to is disposed.
            service.Stop();
            Relay.Dispose();
        }
    }

    public class ServiceDomain : MarshalByRefObject
    {
        /// <summary>
        /// The service object is created inside this domain, so the static state of its classes
        /// belongs to this domain alone.
        /// </summary>
        readonly ServiceBase service = new global::ClientHttpServer.ClientHttpServer();

        public void Start(string database, string relayUrl)
        {
            // Dropping first means createDataBase always starts with no database of this name.
            using (var con = TestDb.Open()) TestDb.Exec(con, $"DROP DATABASE IF EXISTS `{database}`;");
            // MySQLClass keeps its connection and command in static fields, which createDataBase
            // uses, and they must be set in this domain because the test domain's copies are not
            // seen here.
            MySQLClass.con1 = TestDb.Open();
            MySQLClass.cmd1 = MySQLClass.con1.CreateCommand();
            MySQLClass.createDataBase(database);
            using (var con = TestDb.Open(database))
            {
                // Both statements run in one command: HTTP-Web-Server is pointed at the relay, and
                // servicenotes is created as the table the insert tests write into.
                var cmd = new MySqlCommand("UPDATE systemoptions SET OptionVal = @url WHERE OptionDesc = 'HTTP-Web-Server';" +
                    "CREATE TABLE servicenotes (Id INT AUTO_INCREMENT PRIMARY KEY, Note VARCHAR(50));", con);
                cmd.Parameters.AddWithValue("@url", relayUrl);
                cmd.ExecuteNonQuery();
            }
            // The database name is set before OnStart, which runs in this same domain and
            // therefore sees this value.
            GlobalVars.theDBName = database;
            // OnStart receives an empty argument array, as a service host passes when no start
            // arguments are given.
            Call("OnStart", new object[] { new string[0] });
        }

        public void Stop() => Call("OnStop");

        /// <summary>
        /// OnStart and OnStop are declared non-public on ServiceBase, so they are looked up there,
        /// and Invoke dispatches to the service's override.
        /// </summary>
        void Call(string method, params object[] args) =>
            typeof(ServiceBase).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, args);
    }

    public class ServiceTests : IClassFixture<ServiceFixture>
    {
        readonly ServiceFixture service;

        public ServiceTests(ServiceFixture service) => this.service = service;

        [Fact]
        public void Registers_with_the_relay_on_connect()
        {
            HttpHolder reg = service.Registration;
            Assert.Equal(HttpOperationType.REG, reg.HttpOperationType);
            Assert.Equal("Reg Server", reg.Data);
        }

        [Fact]
        public void Select_returns_the_rows_as_json()
        {
            HttpHolder answer = service.Send(HttpOperationType.SELECT, "SELECT OptionDesc, OptionVal FROM systemoptions WHERE OptionDesc = 'HTTP-Web-Server';");
            Assert.Equal(HttpOperationType.RESPONSE, answer.HttpOperationType);
            JArray rows = JArray.Parse(answer.Data);
            Assert.Single(rows);
            Assert.StartsWith("ws://127.0.0.1:", (string)rows[0]["OptionVal"]);
        }

        [Fact]
        public void Insert_returns_the_new_id()
        {
            // Two inserts in a row take consecutive ids from the AUTO_INCREMENT key, for example 5
            // then 6, which shows the reply's Data is the new row's id.
            HttpHolder first = service.Send(HttpOperationType.INSERT, "INSERT INTO servicenotes (Note) VALUES ('a');");
            HttpHolder second = service.Send(HttpOperationType.INSERT, "INSERT INTO servicenotes (Note) VALUES ('b');");
            Assert.Equal(HttpOperationType.RESPONSE, second.HttpOperationType);
            Assert.Equal(long.Parse(first.Data) + 1, long.Parse(second.Data));
            // Reading the row back by that id confirms it holds 'b'.
            Assert.Equal("b", TestDb.Scalar(ServiceFixture.Database, "SELECT Note FROM servicenotes WHERE Id = " + long.Parse(second.Data)));
        }

        [Fact]
        public void And_import_returns_the_users_data()
        {
            HttpHolder answer = service.Send(HttpOperationType.AND_IMPORT, "0,1,2");
            // The reply's Data is the assertion message, so a failure shows what the service sent
            // instead.
            Assert.True(answer.HttpOperationType == HttpOperationType.RESPONSE, answer.Data);
            JObject data = JObject.Parse(answer.Data);
            // Every row of users must come back in listUsers, so its count is compared with the
            // table's row count.
            Assert.Equal(Convert.ToInt32(TestDb.Scalar(ServiceFixture.Database, "SELECT COUNT(*) FROM users")), ((JArray)data["listUsers"]).Count);
            foreach (string list in new[] { "listStores", "listAccountTypes", "listDiscounts", "listPrivileges", "listOffers", "listItemsType24" })
                Assert.IsType<JArray>(data[list]);
        }

        [Fact]
        public void A_wrong_licence_id_gets_unreg_and_runs_nothing()
        {
            // A query under the registered id first shows the service is answering, so the UNREG
            // reply that follows comes from the licence check.
            Assert.Equal(HttpOperationType.RESPONSE, service.Send(HttpOperationType.SELECT, "SELECT 1;").HttpOperationType);
            HttpHolder answer = service.Send(HttpOperationType.INSERT, "INSERT INTO servicenotes (Note) VALUES ('unreg');", "99999");
            Assert.Equal(HttpOperationType.UNREG, answer.HttpOperationType);
            // A count of zero shows the insert under the wrong id was never run, not just that its
            // answer differed.
            Assert.Equal(0L, Convert.ToInt64(TestDb.Scalar(ServiceFixture.Database, "SELECT COUNT(*) FROM servicenotes WHERE Note = 'unreg'")));
        }
    }
}
