/*
 * Start page with two buttons. The constructor replaces each button's XAML caption with its
 * language_translation result, and each click navigates the hosting page to the relative page
 * input.xaml or dish_select.xaml.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace 栄養バランサー_WPF__20190728__
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック（食事摂取基準と料理の登録の入口）
    /// </summary>
    public partial class MainWindow : Page
    {
        public MainWindow()
        {
            // This must run first, because it sets the button Content from XAML that the next
            // lines read.
            InitializeComponent();
            input_button.Content = TSUBOSSIE_NETstandard.GENERIC.STRING.language_translation(false, input_button.Content.ToString());
            dish_button.Content = TSUBOSSIE_NETstandard.GENERIC.STRING.language_translation(false, dish_button.Content.ToString());
        }

        private void Input_button_Click(object sender, RoutedEventArgs e)
        {
            //次のページに遷移する
            NavigationService.Navigate(new Uri("input.xaml", UriKind.Relative));
        }

        private void Dish_button_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("dish_select.xaml", UriKind.Relative));
        }
    }
}
