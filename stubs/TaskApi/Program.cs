// Stand-in for the Task API server, which can't be had here. Start it with
// dotnet run --project stubs/TaskApi -- --urls http://127.0.0.1:5080
TaskApi.TaskApiStandIn.Build(args).Run();
