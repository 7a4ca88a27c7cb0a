namespace Framework.UI { }
