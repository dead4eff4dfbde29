// Stand-in for the order-SMS service and its SQL gateway, which can't be had here: a small working
// server over SQLite, made at start from seed.sql. Every answer is {Status, Message, Data}.
using Microsoft.Data.Sqlite;

var db = new SqliteConnection("Data Source=:memory:");
db.Open();
// ClientSelectViewModel's SQL sorts by Oracle's nlssort; here it keeps the name as it is.
db.CreateFunction("nlssort", (string text, string setting) => text);
Run(db.CreateCommand(), File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "seed.sql")));

var builder = WebApplication.CreateBuilder(args);
builder.Services.ConfigureHttpJsonOptions(options => options.SerializerOptions.PropertyNamingPolicy = null);
var app = builder.Build();

app.MapPost("/DataService/query", (GatewayBody body) => Answer(() => Run(db.CreateCommand(), body.Sql)));

app.MapPost("/OrderSmsService/mergedServiceTypeQuery", (KeyWordsBody body) =>
    Answer(() => Run(db.CreateCommand(), "select * from t_service_type where name like '%' || @keyWords || '%' order by id", ("@keyWords", body.KeyWords ?? ""))));

app.MapPost("/OrderSmsService/mergedExpressModelQuery", (KeyWordsBody body) =>
    Answer(() => Run(db.CreateCommand(), "select * from t_express_model where name like '%' || @keyWords || '%' order by id", ("@keyWords", body.KeyWords ?? ""))));

app.MapPost("/OrderSmsService/add", (AddBody body) => Answer(() =>
{
    foreach (var number in body.numbers)
    {
        Run(db.CreateCommand(), "insert into t_order_sms (OrderType, WaybillNum, PlannedTime, SmsTemplate, Memo, SmsContent, Status, CreateDate) values (@orderType, @number, @plannedTime, @smsTemplate, @memo, @smsContent, 0, @now)",
            ("@orderType", body.orderType), ("@number", number), ("@plannedTime", Iso(DateTime.Parse(body.plannedTime))),
            ("@smsTemplate", body.smsTemplate), ("@memo", body.memo), ("@smsContent", body.smsContent), ("@now", Iso(DateTime.Now)));
    }
    return body.numbers.Count.ToString();
}));

app.MapPost("/OrderSmsService/query", (QueryBody body) => Answer(() =>
{
    var command = db.CreateCommand();
    var where = new List<string> { "1 = 1" };
    void Filter(object value, string condition, string name)
    {
        if (value == null || value as string == "") return;
        where.Add(condition);
        command.Parameters.AddWithValue(name, value);
    }
    Filter(body.OrderType, "OrderType = @orderType", "@orderType");
    Filter(body.ExpressModelName, "ExpressModelName like '%' || @expressModelName || '%'", "@expressModelName");
    Filter(body.ServiceTypeName, "ServiceTypeName like '%' || @serviceTypeName || '%'", "@serviceTypeName");
    Filter(body.ClientName, "ClientName like '%' || @clientName || '%'", "@clientName");
    Filter(body.HandlePerson, "ManagerName like '%' || @handlePerson || '%'", "@handlePerson");
    Filter(body.RecipientName, "ReceiverName like '%' || @recipientName || '%'", "@recipientName");
    Filter(body.RecipientPhone, "ReceiverPhone like '%' || @recipientPhone || '%'", "@recipientPhone");
    Filter(body.SmsTemplete, "SmsTemplate = @smsTemplete", "@smsTemplete");
    Filter(body.SendStatus, "Status = @sendStatus", "@sendStatus");
    Filter(body.CreateUser, "CreateUser like '%' || @createUser || '%'", "@createUser");
    Filter(body.StartTime == null ? null : Iso(body.StartTime.Value), "CreateDate >= @startTime", "@startTime");
    Filter(body.EndTime == null ? null : Iso(body.EndTime.Value.AddDays(1)), "CreateDate < @endTime", "@endTime");
    var numbers = body.NumberLists ?? new List<string>();
    if (numbers.Count > 0)
    {
        var names = numbers.Select((number, i) => "@number" + i).ToList();
        for (int i = 0; i < numbers.Count; i++) command.Parameters.AddWithValue(names[i], numbers[i]);
        var list = string.Join(", ", names);
        where.Add($"(WaybillNum in ({list}) or TransferNum in ({list}) or CustomsNum in ({list}))");
    }
    command.Parameters.AddWithValue("@offset", body.Offset);
    command.Parameters.AddWithValue("@limit", body.Limit);
    return Run(command, $"select * from t_order_sms where {string.Join(" and ", where)} order by CreateDate desc, Id desc limit @limit offset @offset");
}));

app.Run();

static string Iso(DateTime time) => time.ToString("yyyy-MM-ddTHH:mm:ss");

// One connection serves every request, one at a time.
List<Dictionary<string, object>> Run(SqliteCommand command, string sql, params (string Name, object Value)[] parameters)
{
    lock (db)
    {
        command.CommandText = sql;
        foreach (var (name, value) in parameters) command.Parameters.AddWithValue(name, value ?? DBNull.Value);
        using var reader = command.ExecuteReader();
        var rows = new List<Dictionary<string, object>>();
        do
        {
            while (reader.Read())
            {
                var row = new Dictionary<string, object>();
                for (int i = 0; i < reader.FieldCount; i++) row[reader.GetName(i)] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                rows.Add(row);
            }
        } while (reader.NextResult());
        return rows;
    }
}

static IResult Answer(Func<object> work)
{
    try
    {
        return Results.Json(new { Status = "success", Message = "", Data = work() });
    }
    catch (Exception ex)
    {
        return Results.Json(new { Status = "error", Message = ex.Message, Data = (object)null });
    }
}

record GatewayBody(string Key, string Secret, string Sql);
record KeyWordsBody(string KeyWords);
record AddBody(string orderType, string plannedTime, string smsTemplate, string memo, string smsContent, List<string> numbers);
record QueryBody(string OrderType, List<string> NumberLists, string ExpressModelName, string ServiceTypeName, string ClientName,
    string HandlePerson, string RecipientName, string RecipientPhone, string SmsTemplete, int? SendStatus, string CreateUser,
    DateTime? StartTime, DateTime? EndTime, int Offset, int Limit);
