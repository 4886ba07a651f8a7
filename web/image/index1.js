// 首页图片轮换：Admin_Flash.aspx 替换本模板里标题、图片、链接的标记，写出 index1.js
var titles = ["", "", "", "", ""];
var images = ["", "", "", "", ""];
var links = ["", "", "", "", ""];
var shown = [];
for (var i = 0; i < 5; i++) {
    if (images[i] != "") shown.push(i);
}
if (shown.length > 0) {
    document.write('<a id="banner_link" href="' + links[shown[0]] + '"><img id="banner_image" src="' + images[shown[0]] + '" alt="' + titles[shown[0]] + '" /></a>');
    var current = 0;
    setInterval(function () {
        current = (current + 1) % shown.length;
        var k = shown[current];
        document.getElementById("banner_link").href = links[k];
        var image = document.getElementById("banner_image");
        image.src = images[k];
        image.alt = titles[k];
    }, 4000);
}
