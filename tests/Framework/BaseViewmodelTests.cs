using System.Collections.Generic;
using Telvibex.MVVM;
using Xunit;

namespace TaldeVan.Tests.Framework
{
    public class BaseViewmodelTests
    {
        class Viewmodel : BaseViewmodel
        {
            string _name;
            bool? _demoVersion;

            public string Name
            {
                get => _name;
                set => SetField(ref _name, value);
            }

            public bool? DemoVersion
            {
                get => _demoVersion;
                set
                {
                    _demoVersion = value;
                    NotifyPropertyChanged(m => DemoVersion);
                }
            }
        }

        [Fact]
        public void SetField_RaisesOnlyOnChange_AndTheExpressionFormRaisesThePropertyName()
        {
            var viewmodel = new Viewmodel();
            var raised = new List<string>();
            viewmodel.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);

            viewmodel.Name = "Formteil";
            viewmodel.Name = "Formteil";
            viewmodel.DemoVersion = true;

            Assert.Equal(new[] { "Name", "DemoVersion" }, raised);
        }
    }
}
