using Xunit;

// 各测试共用 MariaDB 与显示，依次运行
[assembly: CollectionBehavior(DisableTestParallelization = true)]
