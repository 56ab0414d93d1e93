// Keeps the value of every ticked checkbox in the list in the hidden "values" input, each followed
// by ';'; the form reads it back when 确 定 is clicked.
function choose() {
    var boxes = document.getElementById("list").getElementsByTagName("input");
    var values = "";
    for (var i = 0; i < boxes.length; i++) {
        if (boxes[i].checked) values += boxes[i].value + ";";
    }
    document.getElementById("values").setAttribute("value", values);
}
