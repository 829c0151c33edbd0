// Stand-in for the AWS EC2 service: starts the local EC2 Query API (see Ec2Service).
// dotnet run --project stubs/EC2 -- --urls http://127.0.0.1:8790
EC2.Ec2Service.Create(args).Run();
